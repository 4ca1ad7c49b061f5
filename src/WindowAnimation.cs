using UnityEngine;

/// <summary>
/// Opens a window by scaling it to 1 and closes it by scaling it to 0.
/// </summary>
public class WindowAnimation : MonoBehaviour
{
    public float animationTime = 0.3f;

    public void ShowWindow()
    {
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), animationTime);
    }

    public void HideWindow()
    {
        iTween.ScaleTo(gameObject, new Vector3(0f, 0f, 0f), animationTime);
    }
}
