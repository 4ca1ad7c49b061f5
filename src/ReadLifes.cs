/*
 * Shows the player's life count from PlayerPrefs on a HUD widget. In Start, a full count of 5 sets
 * every "Timer"-tagged object's first child, plus both optional labels, to the localized "Full_b"
 * text. When unlimited lives are off, it shows the number and, on every "Lifes"-tagged object,
 * hides the unlimited icon. setLifes refreshes the number after the pref changes.
 */
using UnityEngine;
using UnityEngine.UI;


public class ReadLifes : MonoBehaviour
{
    public Text lifes;
    public GameObject UnlimitedImage;
    public GameObject timer;
    
    public Text timerPrincipal;
    public Text timerRefilWindow;
    [SerializeField]
    private UIUVShineController shineController;

    
    int NumberLifes;
    // Start is called before the first frame update
    internal GameObject[] Timers;
    internal GameObject[] Lifers;
    void Start()
    {
        NumberLifes = PlayerPrefs.GetInt("Lifes");

        if (GameObject.FindGameObjectsWithTag("Timer") != null)
        {
            Timers = GameObject.FindGameObjectsWithTag("Timer");
        }
        else
        {
            Timers = new GameObject[0];
        }

        if(NumberLifes == 5)
        {
            new DataBase();
            for (int i = 0; i < Timers.Length; i++)
            {
                Timers[i].transform.GetChild(0).GetComponent<Text>().text = GameControll.instance.dataBase.getInGameText("Full_b");
            }

            // The labels are updated only when both are assigned.
            if ((timerPrincipal != null) && (timerRefilWindow != null)) {
                timerPrincipal.text = GameControll.instance.dataBase.getInGameText("Full_b");
                timerRefilWindow.text = GameControll.instance.dataBase.getInGameText("Full_b");
            }
           
        }

        if (PlayerPrefs.GetInt("Unlimited") == 0)
        {
            lifes.text = "" + NumberLifes;

            if (GameObject.FindGameObjectsWithTag("Lifes") != null)
            {
                Lifers = GameObject.FindGameObjectsWithTag("Lifes");
            }
            else
            {
                Lifers = new GameObject[0];
            }

            for (int i = 0; i < Lifers.Length; i++)
            {
                // Each tagged object must carry a ReadLifes component with both fields assigned,
                // or this loop throws.
                ReadLifes rf = Lifers[i].GetComponent<ReadLifes>();
                rf.UnlimitedImage.SetActive(false);
                rf.lifes.gameObject.SetActive(true);
                
                
            }
        }
    }
    
    public void setLifes()
    {

        NumberLifes = PlayerPrefs.GetInt("Lifes");
        lifes.text = NumberLifes.ToString();

    }

    /// <summary>
    /// Can also be run from the inspector context menu. It turns on the shine effect and shakes the
    /// timer through its UIObjectShaker.
    /// </summary>
    [ContextMenu("Full Lifes")]
    public void OnFullLifes()
    {
        shineController.IsEffectActive = true;
        timer.GetComponent<UIObjectShaker>().Shake(0);
    }
}
