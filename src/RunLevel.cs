/*
 * Starts a level after checking and spending the characters it requires. Start loads the level's
 * requirements from SQLite. runLevel compares them with the owned counts. If none falls short and
 * runGame is already true, it deducts the requirements, saves the map position and start time, and
 * loads the level asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunLevel : MonoBehaviour
{
    public int level;
    public string typeLevel;

    public bool runGame;

    public Dictionary<string, int> dicChars;
    public GameObject mapa;
    // Start is called before the first frame update
    void Start()
    {
        dicChars = SQLiteQueriesClass.getRequeriments(level);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void runLevel()
    {
        List<string> dicList = new List<string>(dicChars.Keys);


        Dictionary<string, CharClass> dicClassForCompare = SQLiteQueriesClass.getChars();

        foreach (string key in dicList)
        {

            if(dicClassForCompare[key].Cant < dicChars[key])
            {
                this.runGame = false;
                break;
            }
        }


        // runGame is never set true here, so it must be set beforehand. Clearing it before loading
        // keeps a repeated call from spending the requirements twice.
        if (runGame)
        {
            this.runGame = false;
            dicChars = SQLiteQueriesClass.getRequeriments(this.level);

            List<string> dicList2 = new List<string>(dicChars.Keys);
            
            
            foreach (string key in dicList2)
            {

                CharClass charClass = dicClassForCompare[key];

                // For example, owning 5 of a key that needs 3 stores 2.
                SQLiteQueriesClass.setChar(key, charClass.Cant - dicChars[key]);
            }


           
            PlayerPrefs.SetFloat("posMap", mapa.transform.localPosition.y);
            long timeNow = System.DateTime.Now.Ticks;
            System.TimeSpan timeOut = new System.TimeSpan(timeNow);
            
            // Stores the current DateTime ticks, converted to seconds, as a string.
            PlayerPrefs.SetString("tiempoJuego", timeOut.TotalSeconds.ToString());
            PlayerPrefs.SetInt("inGame", 1);
            GameControll.instance.loadLevelAsync(level, typeLevel);
        }


    }

    IEnumerator startDelay(float time)
    {
        yield return new WaitForSeconds(time);

    }
}
