/*
 * Seeds, resets and wipes PlayerPrefs keys for lives, coins, the life timer and the special event,
 * and restarts the special-event timer. The SE methods clear the event keys first and then drive
 * the TimerSpecialEvent on the "TimerDirector"-tagged object, so that object must exist when they
 * run.
 */
using UnityEngine;

public class Reset : MonoBehaviour
{
    public GameObject timerSE;
    // Start is called before the first frame update
    void Start()
    {
        // An absent key reads as 0, so a fresh install gets 5 lives and 100 coins here.
        if (PlayerPrefs.GetInt("FirstTime") == 0)
        {
             PlayerPrefs.SetInt("Lifes", 5);
             PlayerPrefs.SetInt("FirstTime", 1);
             PlayerPrefs.SetString("segundospause", 0+"");
             PlayerPrefs.SetInt("segundosReloj",  0);
             PlayerPrefs.SetInt("Unlimited",0);
             PlayerPrefs.SetInt("coins", 100);
             PlayerPrefs.SetInt("NeedLife", 0);
        }
       
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void reset()
    {
        Debug.Log("Reseted");
        PlayerPrefs.SetInt("Lifes", 5);
        // FirstTime goes back to 0, so the next Start re-seeds the defaults and restores the 100
        // coins that this call zeroes.
        PlayerPrefs.SetInt("FirstTime", 0);
        PlayerPrefs.SetString("segundospause", 0 + "");
        PlayerPrefs.SetInt("segundosReloj", 0);
        PlayerPrefs.SetInt("Unlimited", 0);
        PlayerPrefs.SetInt("coins", 0);
        PlayerPrefs.SetInt("NeedLife", 0);
        PlayerPrefs.SetInt("EventEnded", 0);
        PlayerPrefs.SetString("segundospauseSE", 0 + "");
        PlayerPrefs.SetInt("segundosRelojSE", 0);
        PlayerPrefs.SetInt("EventoActivo", 0);
        PlayerPrefs.SetInt("EventoVisto", 0);
    }


    public void resetAll()
    {
        Debug.Log("Reseted");
        // Removes every key, including FirstTime, so the next Start seeds the defaults again.
        PlayerPrefs.DeleteAll();
    }

    public void resetSE()
    {
        Debug.Log("Reseted Prefs");

        PlayerPrefs.SetInt("EventEnded", 0);
        PlayerPrefs.SetString("segundospauseSE", 0 + "");
        PlayerPrefs.SetInt("segundosRelojSE", 0);
        Debug.Log("Reseted StartTimer");
        timerSE = GameObject.FindGameObjectWithTag("TimerDirector");
        // Shows the timer, sets it to 60, stops any running count, then starts it. runSE follows
        // the same steps with a time the caller supplies.
        timerSE.GetComponent<TimerSpecialEvent>().showTimer();
        timerSE.GetComponent<TimerSpecialEvent>().setTime(60);
        timerSE.GetComponent<TimerSpecialEvent>().stopTIMER();

        timerSE.GetComponent<TimerSpecialEvent>().startTime();
    }


    public void runSE(int time)
    {
        Debug.Log("Reseted Prefs");

        PlayerPrefs.SetInt("EventEnded", 0);
        PlayerPrefs.SetString("segundospauseSE", 0 + "");
        PlayerPrefs.SetInt("segundosRelojSE", 0);
        Debug.Log("Reseted StartTimer");
        timerSE = GameObject.FindGameObjectWithTag("TimerDirector");
        timerSE.GetComponent<TimerSpecialEvent>().showTimer();
        timerSE.GetComponent<TimerSpecialEvent>().setTime(time);
        timerSE.GetComponent<TimerSpecialEvent>().stopTIMER();

        timerSE.GetComponent<TimerSpecialEvent>().startTime();
    }

    public void hideSE()
    {
        Debug.Log("Reseted Prefs");

        PlayerPrefs.SetInt("EventEnded", 0);
        PlayerPrefs.SetString("segundospauseSE", 0 + "");
        PlayerPrefs.SetInt("segundosRelojSE", 0);
        Debug.Log("Reseted StartTimer");
        timerSE = GameObject.FindGameObjectWithTag("TimerDirector");
        // Clears the same keys as resetSE, but hides and stops the timer without restarting it.
        timerSE.GetComponent<TimerSpecialEvent>().hideTimer();
        timerSE.GetComponent<TimerSpecialEvent>().stopTIMER();

    }

    public void resetPromos() 
    {
        // Deletes the five promo keys.
        PlayerPrefs.DeleteKey("promo");
        PlayerPrefs.DeleteKey("promo1");
        PlayerPrefs.DeleteKey("promo2");
        PlayerPrefs.DeleteKey("promo3");
        PlayerPrefs.DeleteKey("promo4");
    }
}
