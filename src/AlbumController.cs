using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cat album: one ItemObject entry per cat, in the order of GameControll.Cats.
/// </summary>
public class AlbumController : MonoBehaviour
{
    public UINotifications UINotifications;
    public GameObject CatParticuleObject;
    public CatPickUp CatPickUp;
    public ItemObject[] items;
    public Text descriptionText;

    void Start()
    {
        SetUpCats(false);
    }

    /// <summary>
    /// Owned cats show their active elements and description; with showNew, cats not yet seen
    /// get the first indicator.
    /// </summary>
    public void SetUpCats(bool showNew)
    {
        for (int i = 0; i < items.Length && i < GameControll.instance.Cats.Length; i++)
        {
            CatClass cat = GameControll.instance.Cats[i];
            bool owned = cat.Status == 2;
            items[i].index = i;
            items[i].AlbumObject = this;
            items[i].Unlocked = owned;
            items[i].ActiveElements.SetActive(owned);
            items[i].InactiveElements.SetActive(!owned);
            items[i].IndicadorOne.gameObject.SetActive(showNew && cat.notificationStatus == 1);
            items[i].DescriptionText = owned ? GameControll.instance.dataBase.getcatDesText(cat.UIIndex + "_CatDescription") : "";
        }
    }

    public void viewDescription(int index)
    {
        descriptionText.text = items[index].DescriptionText;
    }
}
