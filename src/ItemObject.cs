/*
 * Holds the references for one album entry and forwards a tap to the album with the entry's index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemObject : MonoBehaviour
{
    public Image Background;
    public GameObject ActiveElements;
    public GameObject InactiveElements;
    public Image ItemImage;
    public Image IndicadorOne;
    public Image IndicadorTwo;

    public AlbumController AlbumObject;
    public bool Unlocked;
    public string DescriptionText;
    public int index;

    public void SelectItem()
    {
        AlbumObject.viewDescription(index);
    }
}
