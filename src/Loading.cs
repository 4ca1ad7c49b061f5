/*
 * click starts an asynchronous reload of the scene that is currently active, by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public void click()
    {
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
    }
}
