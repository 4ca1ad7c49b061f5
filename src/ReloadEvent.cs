using System.IO;
using UnityEngine;

public class ReloadEvent : MonoBehaviour
{
    // Start is called before the first frame update


    void Start()
    {
        
            // clearDBSE runs at most once: only when the database file exists and "SegundoEvento"
            // is still 0. The flag is then set, so later starts skip it.
            if ((File.Exists(Application.persistentDataPath + "/woolyblast.sqlite")) && (PlayerPrefs.GetInt("SegundoEvento") == 0))
            {
                SqlQuery.clearDBSE();
                PlayerPrefs.SetInt("SegundoEvento", 1);
            }
        



    }

    // Update is called once per frame
    void Update()
    {
        
    }

    

}
