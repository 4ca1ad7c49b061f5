/*
 * Shows a reward window inside a fixed date range unless the "BugReward" key exists, and closes it
 * again. showReward turns on a blocking panel and scales the window in over 0.7 s. It scales to
 * 0.8 on large screens and to full size otherwise. close shrinks the window to zero.
 */
using UnityEngine;

public class RewardClaim : MonoBehaviour
{
    public GameObject windowRew;
    public GameObject blockPanel;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    public void showReward()
    {
        if (!PlayerPrefs.HasKey("BugReward") && PlayerPrefs.GetString("BugReward") != "claimed")
        {

            System.DateTime rewardStart = new System.DateTime(2017, 12, 5, 12, 00, 00);
            System.DateTime rewardEnd = new System.DateTime(2017, 12, 31, 12, 00, 00);
            if (System.DateTime.Now >= rewardStart && System.DateTime.Today <= rewardEnd)
            {
                blockPanel.SetActive(true);
                Resolution resolution = Screen.currentResolution;
                // Both orientations count as large: 2436 wide by 1125 high, or 1125 wide by 2436
                // high, each give 0.8.
                if (resolution.width >= 2436 && resolution.height >= 1125) {
                    Debug.Log("ITS AN IPHONE!");
                    iTween.ScaleTo(windowRew, new Vector3(0.8f, 0.8f, 0.8f), 0.7f);
                }
                else
                {
                    if (resolution.width >= 1125 && resolution.height >= 2436)
                    {
                        Debug.Log("ITS AN IPHONE!");
                        iTween.ScaleTo(windowRew, new Vector3(0.8f, 0.8f, 0.8f), 0.7f);
                    }
                    else
                    {
                        iTween.ScaleTo(windowRew, new Vector3(1f, 1f, 1f), 0.7f);
                    }
                }
               
            }
        }


    }

    public void close()
    {
        
        iTween.ScaleTo(windowRew, new Vector3(0f, 0f, 0f), 0.7f);
        // The block panel hides at once, while the window is still shrinking over 0.7 s.
        blockPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
