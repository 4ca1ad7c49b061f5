/*
 * Captures the camera's rendered frame into a texture and shares it as a PNG. TakeScreenshot shows
 * the enableItems, hides the disableItems, plays a shutter sound and raises a flag. The next
 * OnPostRender reads the frame, clears the flag and swaps the visibility back. ShareScreenshot
 * then writes the texture to the temporary cache and opens the native share sheet, so a capture
 * must have happened first.
 */
using System.IO;
using UnityEngine;

public class ScreenShoot : MonoBehaviour
{

    Texture2D Sceenshot;
    bool grab;

    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Read once when the component is created, so later resolution changes are not picked up.
    /// </summary>
    int width = Screen.width;
    int height = Screen.height;
    // Update is called once per frame
    void Update()
    {

    }
    public GameObject[] enableItems, disableItems;

    public void OnDisableItems()
    {
        if (enableItems != null)
        {
            foreach (GameObject enableItem in enableItems)
            { enableItem.SetActive(false); }
        }
        if (disableItems != null)
        {
            foreach (GameObject disableItem in disableItems)
            { disableItem.SetActive(true); }
        }
    }

    public void OnEnableItems()
    {
        if (enableItems != null)
        {
            foreach (GameObject enableItem in enableItems)
            { enableItem.SetActive(true); }
        }
        if (disableItems != null)
        {
            foreach (GameObject disableItem in disableItems)
            { disableItem.SetActive(false); }
        }
    }

    /// <summary>
    /// Unity calls this only on a script attached to a camera, after that camera renders.
    /// </summary>
    public void OnPostRender()
    {
        if (grab)
        {
            if (Sceenshot != null) Destroy(Sceenshot);
            // The capture is one column narrower than the screen, read from the bottom-left; for
            // example, 1080×1920 yields 1079×1920.
            Sceenshot = new Texture2D(width-1, height, TextureFormat.RGB24, false);
            Sceenshot.ReadPixels(new Rect(0, 0, width-1, height), 0, 0);
            Sceenshot.Apply();
            grab = false;
            OnDisableItems();


        }
    }

    public void TakeScreenshot()
    {
        OnEnableItems();

        AudioSource.PlayClipAtPoint(GameControll.instance.soundControll.cameraShuter, GameControll.instance.soundControll.transform.position);
        grab = true;

    }

    public void ShareScreenshot()
    {
        GameControll.instance.ClearCache();
        string path = Path.Combine(Application.temporaryCachePath, "shared img.png");
        File.WriteAllBytes(path, Sceenshot.EncodeToPNG());

        // The texture is destroyed after encoding, so each share needs a new capture.
        Destroy(Sceenshot);
        new NativeShare()
            .AddFile(path)
            .SetSubject("WoolyBlast")
            .SetText(GameControll.instance.dataBase.getInGameText("ShareC") + ": https://www.game-studio.example/game/wooly-blast/")
            .Share();


    }
}
