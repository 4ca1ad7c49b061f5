/*
 * Controls the lives window: it decides whether the buy and video-ad buttons are usable and shows
 * the window when the player is short of lives. Awake links the sibling BuyLife component back to
 * this controller. Start opens the window once when the "NeedLife" flag is set, then clears the
 * flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LifeShowGet : MonoBehaviour {

    public GameObject btnBuyLifes;
    public AudioClip movingSound;
    public Button btnVideoAd;
    public ReadLifes Highligth;

    WindowAnimation lifesWindowAnimation;
    BuyLife buyLife;

    /// <summary>
    /// Stays null until the first ShowWindow call that opens the window fills it.
    /// </summary>
    public WindowAnimation LifesWindowAnimation
    {
        get
        {
            return lifesWindowAnimation;
        }
    }

    private void Awake()
    {
        buyLife = GetComponent<BuyLife>();

        buyLife.LifeWindowController = this;
    }

    private void Start()
    {
        if (PlayerPrefs.GetInt("NeedLife")==1)
        {
            ShowWindow();
            activeVideoAd();
            PlayerPrefs.SetInt("NeedLife",0);
        }
    }

    public void ShowWindow()
    {
        string tempTimeAdDaily = PlayerPrefs.GetString("timeLifeAd");
        double timeDaily = 0;
        if (tempTimeAdDaily != "")
        {
            timeDaily = double.Parse(tempTimeAdDaily);
            long temp = System.DateTime.Now.Ticks;
            TimeSpan t = new TimeSpan(temp);
            // The current time is turned into seconds since year 1 and compared with the stored
            // seconds. After 10800 seconds (three hours) the ad limit flag resets. A stored value
            // that doesn't parse as a number throws.
            if (t.TotalSeconds - timeDaily >= 10800)
            {
                PlayerPrefs.SetInt("dailyad", 0);
            }
        }

        // The window opens only when lives are below 5 and unlimited lives are off; otherwise the
        // optional highlight is told that lives are full.
        if (
            PlayerPrefs.GetInt("Lifes") < 5 &&
            PlayerPrefs.GetInt("Unlimited") != 1)
        {
            Debug.Log("NTER");
            btnBuyLifes.SetActive(true);
            btnBuyLifes.gameObject.GetComponent<Button>().interactable = true;
            Text tempBtnBuyLifes;
            tempBtnBuyLifes = btnBuyLifes.gameObject.transform.GetChild(0).GetComponent<Text>();
            Color tempAux ;
            tempAux=tempBtnBuyLifes.color;
            tempAux.a = 1f;
            tempBtnBuyLifes.color=tempAux;

            try
            {
                lifesWindowAnimation.ShowWindow();
            }catch(Exception)
            {
                // On the first call the cached field is null, so the exception path fetches the
                // WindowAnimation and shows it.
                lifesWindowAnimation = GetComponent<WindowAnimation>();
                lifesWindowAnimation.ShowWindow();
            }
        }
        else if (Highligth != null) {
            Highligth.OnFullLifes();
        }
    }

    public void activeVideoAd()
    {
        // "dailyad" 0 means the ad is available: the button is enabled with opaque text. Any other
        // value disables it and halves the label's alpha.
        if (PlayerPrefs.GetInt("dailyad") == 0)
        {

            btnVideoAd.gameObject.GetComponent<Button>().interactable = true;
            Text tempBtnVideo = btnVideoAd.gameObject.transform.GetChild(0).GetComponent<Text>();
            Color tempColor = tempBtnVideo.color;
            tempColor.a = 1;
            tempBtnVideo.color = tempColor;
        }
        else
        {
            btnVideoAd.gameObject.GetComponent<Button>().interactable = false;
            Text tempBtnVideo = btnVideoAd.gameObject.transform.GetChild(0).GetComponent<Text>();
            Color tempColor = tempBtnVideo.color;
            tempColor.a = 0.5f;
            tempBtnVideo.color = tempColor;
        }
    }
}
