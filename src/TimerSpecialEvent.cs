/*
 * setTime stores the remaining seconds in the field and in PlayerPrefs. startTime runs the
 * countdown coroutine, which shows mm:ss, waits a second, decrements and saves the new count. At
 * zero it sets the EventEnded pref and hides the timer object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the special event down once a second; at zero the event ends and the timer hides.
/// </summary>
public class TimerSpecialEvent : MonoBehaviour
{
    public GameObject timerObject;
    public Text timerText;

    int seconds;
    Coroutine countdown;

    public void showTimer()
    {
        timerObject.SetActive(true);
    }

    public void hideTimer()
    {
        timerObject.SetActive(false);
    }

    public void setTime(int time)
    {
        seconds = time;
        PlayerPrefs.SetInt("segundosRelojSE", seconds);
    }

    public void startTime()
    {
        // Each call starts another coroutine; countdown keeps only the latest one, which is the
        // one stopTIMER stops.
        countdown = StartCoroutine(countDown());
    }

    public void stopTIMER()
    {
        if (countdown != null)
        {
            StopCoroutine(countdown);
        }
    }

    IEnumerator countDown()
    {
        // If seconds is already 0 or less, the loop is skipped and the event ends at once.
        while (seconds > 0)
        {
            // For example, 125 seconds shows "02:05".
            timerText.text = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
            yield return new WaitForSeconds(1.0f);
            seconds--;
            PlayerPrefs.SetInt("segundosRelojSE", seconds);
        }
        timerText.text = "00:00";
        PlayerPrefs.SetInt("EventEnded", 1);
        hideTimer();
    }
}
