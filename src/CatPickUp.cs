using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel that presents a newly claimed cat with its photo and name.
/// </summary>
public class CatPickUp : MonoBehaviour
{
    public Image catPhoto;
    public Text catName;

    public void ClaimCat(int index, string name)
    {
        catPhoto.sprite = Resources.Load<Sprite>("KleptoPhotos/Cat_" + index);
        catName.text = name;
        gameObject.SetActive(true);
    }
}
