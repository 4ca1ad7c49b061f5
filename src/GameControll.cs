/*
 * Awake publishes the instance, creates the DataBase and loads the cats with SqlQuery.getCats. It
 * then overlays each cat's status and notification state from PlayerPrefs, keyed by UIIndex,
 * collects owned UIIndexes and classifies the screen shape. The two Save methods write those same
 * keys back. Other components read the static instance, so this Awake must run before them.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameControll : MonoBehaviour
{
    public static GameControll instance;

    public DataBase dataBase;
    public CatClass[] Cats;
    public List<int> avaibleCats = new List<int>();
    public bool extraLargeDevice;
    public int level;

    public CameraControll cameraControll;
    public SoundControll soundControll;

    void Awake()
    {
        instance = this;
        dataBase = new DataBase();

        // Status 2 marks an owned cat.
        Cats = SqlQuery.getCats();
        for (int i = 0; i < Cats.Length; i++)
        {
            Cats[i].Status = PlayerPrefs.GetInt("CatStatus_" + Cats[i].UIIndex);
            Cats[i].notificationStatus = PlayerPrefs.GetInt("CatNotification_" + Cats[i].UIIndex);
            if (Cats[i].Status == 2)
            {
                // The list is only appended to and never cleared in the code shown.
                avaibleCats.Add(Cats[i].UIIndex);
            }
        }

        float longSide = Mathf.Max(Screen.width, Screen.height);
        float shortSide = Mathf.Min(Screen.width, Screen.height);
        // For example, 2400 by 1080 gives 2400 >= 2160, which is true; 1920 by 1080 gives 1920 <
        // 2160, which is false.
        extraLargeDevice = longSide >= shortSide * 2.0f;
    }

    public void SaveCatStatus()
    {
        for (int i = 0; i < Cats.Length; i++)
        {
            PlayerPrefs.SetInt("CatStatus_" + Cats[i].UIIndex, Cats[i].Status);
        }
    }

    public void SaveCatNotificationStatus()
    {
        for (int i = 0; i < Cats.Length; i++)
        {
            PlayerPrefs.SetInt("CatNotification_" + Cats[i].UIIndex, Cats[i].notificationStatus);
        }
    }

    /// <summary>
    /// Each area's item sheet holds 70 levels.
    /// </summary>
    public int GetWorldNumberKlepto(int level)
    {
        // Integer division: levels 1 to 70 give 0, 71 to 140 give 1, and 141 gives 2; level 0 also
        // gives 0, because C# truncates toward zero.
        return (level - 1) / 70;
    }

    public void loadLevelAsync(int level, string typeLevel)
    {
        // The level is stored before the load starts, so it is in place for the loaded scene.
        this.level = level;
        SceneManager.LoadSceneAsync(typeLevel);
    }

    public void ClearCache()
    {
        // GetFiles lists only top-level files, so subfolders and their files remain.
        foreach (string file in Directory.GetFiles(Application.temporaryCachePath))
        {
            File.Delete(file);
        }
    }
}
