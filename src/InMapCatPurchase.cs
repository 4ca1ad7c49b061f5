/*
 * Drives the map popup for one cat, which either offers to buy it, shows its unlock level, or
 * places the cat on the map directly. SetUpWindow must run first, because it stores the cat index
 * and spawn pivot that BuyCatFromMap and spawnCat read. Cat data is found by matching UIIndex in
 * GameControll's Cats array, and a Status of 2 marks a cat as owned. Buying takes coins from
 * PlayerPrefs, saves the new status, refreshes the album, and spawns the cat.
 */
using UnityEngine;
using UnityEngine.UI;

public class InMapCatPurchase : MonoBehaviour
{
    public Image catImage;
    public Text priceText;
    public Text LevelUnlockNumber;
    public Text LevelUnlockText;

    private Transform catSpawn;
    private int internalIndex;

    public WindowAnimation shopWindow;
    public AlbumController albumWindow;

    public GameObject unlockElements;
    public GameObject prizeElemnts;
    public GameObject buttonsLayounts;

    public void SetUpWindow(int index, Transform catPivot)
    {

        int HighLvl = SqlQuery.getMaxLevel();
        internalIndex = index;
        catSpawn = catPivot;
        // The sprite path is built from the index, so index 3 loads "KleptoPhotos/Cat_3" from a
        // Resources folder.
        catImage.sprite = Resources.Load<Sprite>("KleptoPhotos/Cat_" + index);
        for (int i = 0; i < GameControll.instance.Cats.Length; i++)
        {
            if (GameControll.instance.Cats[i].UIIndex == internalIndex)
            {
                if (GameControll.instance.Cats[i].Status != 2)
                {
                    gameObject.GetComponent<WindowAnimation>().ShowWindow();
                    priceText.text = GameControll.instance.Cats[i].Price + "";
                    LevelUnlockNumber.text = GameControll.instance.Cats[i].UnlockLevel + "";
                    LevelUnlockText.text = GameControll.instance.dataBase.getInGameText("status");

                    // The highest level from the database decides the layout: at or above
                    // UnlockLevel shows price and buttons, and below it shows the unlock
                    // requirement.
                    if (HighLvl >= GameControll.instance.Cats[i].UnlockLevel)
                    {
                        buttonsLayounts.SetActive(true);
                        prizeElemnts.SetActive(true);
                        unlockElements.SetActive(false);
                    }
                    else
                    {
                        buttonsLayounts.SetActive(false);
                        prizeElemnts.SetActive(false);
                        unlockElements.SetActive(true);
                    }
                }
                else
                {
                    spawnCat();
                }
            }
        }
    }

    public void BuyCatFromMap()
    {
        for (int i = 0; i < GameControll.instance.Cats.Length; i++)
        {
            if (GameControll.instance.Cats[i].UIIndex == internalIndex)
            {
                int kibs = GameControll.instance.Cats[i].Price;
                // If the player has enough coins, the price is taken and the purchase goes ahead.
                // Otherwise the shop window opens; in both cases this popup hides at the end.
                if (PlayerPrefs.GetInt("coins") >= kibs )
                {
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")-kibs);
                    GiftsManager.Instance.coinsText.text = PlayerPrefs.GetInt("coins") + "";
                    GameControll.instance.Cats[i].Status = 2;
                    GameControll.instance.avaibleCats.Add(GameControll.instance.Cats[i].UIIndex);
                    GameControll.instance.SaveCatStatus();
                    GameControll.instance.Cats[i].notificationStatus = 1;
                    GameControll.instance.SaveCatNotificationStatus();
                    albumWindow.UINotifications.checkNotifications();
                    // Marks the bought cat as selected before the album claim flow and the cat
                    // list are refreshed.
                    PlayerPrefs.SetInt("SelectedCat", internalIndex);
                    albumWindow.CatParticuleObject.SetActive(true);
                    albumWindow.CatPickUp.ClaimCat(internalIndex, GameControll.instance.dataBase.getcatDesText(GameControll.instance.Cats[i].UIIndex+"_CatName"));
                    albumWindow.SetUpCats(true);
                    spawnCat();

                }
                else
                {
                    //open shop
                    shopWindow.ShowWindow();
                }
            }
        }
        gameObject.GetComponent<WindowAnimation>().HideWindow();
    }

    public void spawnCat()
    {

        // Clears any cat already on the pivot. Unity's Destroy is deferred until the end of the
        // frame, so iterating the children while destroying them is fine.
        foreach (Transform child in catSpawn)
        {
            Destroy(child.gameObject);
        }

        GiftsManager.Instance.SpawnParticule(catSpawn);

        // The prefab is loaded from "KleptoSpines/SpineMap_" plus the stored index and parented to
        // the pivot.
        GameObject tempCat = Instantiate(Resources.Load<GameObject>("KleptoSpines/SpineMap_" + internalIndex), catSpawn);
        Spine.Unity.SkeletonAnimation skeletonAnimation =tempCat.GetComponent<Spine.Unity.SkeletonAnimation>();
        if (tempCat.activeSelf == true && skeletonAnimation!=null)
        {
            // Picks one of the idle animations listed below at random, but only for an active
            // instance that has a Spine SkeletonAnimation.
            skeletonAnimation.AnimationName = animations[Random.Range(0, animations.Length)];
        }

    }

    string[] animations = new string[] { "ButtLicking", "Greeting", "Hunting", "LickingHand", "Sitting", "Sleeping", "Standing" , "YarnBall" };
}
