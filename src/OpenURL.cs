/*
 * Button handler that opens the privacy policy page through Application.OpenURL.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour
{
    public void open()
    {
        Application.OpenURL("http://www.game-portal.example/privacy");
    }
}
