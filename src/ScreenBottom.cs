using UnityEngine;
using DG.Tweening;

/// <summary>
/// Holds fields only; both Unity callbacks are empty.
/// </summary>
public class ScreenBottom : MonoBehaviour
{
    public Vector3 screenPosition = new Vector3(0f, 0f, 20f);
    public Camera cam;
    public GameObject world;

    Vector3 storePos;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
