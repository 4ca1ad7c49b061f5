/*
 * IsEffectActive reads and sets the shine object's own active flag.
 */
using UnityEngine;

public class UIUVShineController : MonoBehaviour
{
    public GameObject shine;

    public bool IsEffectActive
    {
        get { return shine.activeSelf; }
        set { shine.SetActive(value); }
    }
}
