/*
 * Fills the loyalty panel's texts from the localized database at start and shades its medals by
 * the saved daily level.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoDailyText : MonoBehaviour
{
    [Header("Textos A Traducir")]
    public Text LoyalText;
    public Text InfoOne;

    [Header("Medals Elements")]
    [SerializeField] Image[] MedalImages = null;
    [SerializeField] Material ObscureMaterial = null;

    void Start()
    {
        LoyalText.text = GameControll.instance.dataBase.getInGameText("loyaltyRanking");
        InfoOne.text = GameControll.instance.dataBase.getInGameText("loyaltyClaim");

        SetUpMedalsColors();
    }

    public void SetUpMedalsColors()
    {
        // Medals are restyled only while "atMaxDailyLevel" is 0; otherwise they keep their scene
        // look.
        if (PlayerPrefs.GetInt("atMaxDailyLevel") == 0)
        {
            Color32 newColor = new Color32(96, 96, 96, 255);

            for (int i = 0; i < MedalImages.Length; i++)
            {
                // Medals below DailyLevel are lit. With DailyLevel 3 and seven medals, medals 0–2
                // are white and medals 3–6 get the obscure material and gray color.
                if (i < PlayerPrefs.GetInt("DailyLevel"))
                {
                    MedalImages[i].material = null;
                    MedalImages[i].color = Color.white;
                }
                else
                {
                    MedalImages[i].material = ObscureMaterial;
                    MedalImages[i].color = newColor;
                }
            }
        }
    }
}
