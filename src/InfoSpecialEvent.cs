/*
 * Opens and closes a gift info panel whose text, icons, and coin amount depend on which gift was
 * tapped.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoSpecialEvent : MonoBehaviour
{
    public GameObject GiftsPanel;
    public Text DesText;
    public Text CoinsText;

    public GameObject[] GifsIcons;
    public GameObject[] RewardsIcons;
    public GameObject[] HowManyTest;

    public void ShowInfoWindow(int numberOfGift)
    {

        // Hides every icon first, so only the chosen gift's set stays visible. RewardsIcons and
        // HowManyTest must be at least as long as GifsIcons.
        for (int i = 0; i < GifsIcons.Length; i++)
        {
            GifsIcons[i].SetActive(false);
            RewardsIcons[i].SetActive(false);
            HowManyTest[i].SetActive(false);
        }

        // Gift 0 shows the first set with 25 coins; any other number shows the second set with 50,
        // so each array needs at least two entries.
        if (numberOfGift == 0)
        {
            DesText.text = GameControll.instance.dataBase.getInGameText("collect_A");
            GifsIcons[0].SetActive(true);
            RewardsIcons[0].SetActive(true);
            HowManyTest[0].SetActive(true);
            CoinsText.text = "X25";
        }
        else
        {
            DesText.text = GameControll.instance.dataBase.getInGameText("collect_B");
            RewardsIcons[1].SetActive(true);
            GifsIcons[1].SetActive(true);
            HowManyTest[1].SetActive(true);
            CoinsText.text = "X50";
        }

        GiftsPanel.SetActive(true);
    }

    public void CloseInfoWindow()
    {
        GiftsPanel.SetActive(false);
    }
}
