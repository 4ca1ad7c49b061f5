using UnityEngine;
using DG.Tweening;
public class Sample : MonoBehaviour
{
    public Transform window, windowIn, windowOut;
    // Start is called before the first frame update
    void Start()
    {
        // The window starts off-screen, slides in over 1 second after a 1-second delay, stays
        // about 1 second, then slides out from 3 seconds on.
        window.transform.position = windowOut.position;
        window.DOMove(windowIn.position, 1f).SetDelay(1f);
        window.DOMove(windowOut.position, 1f).SetDelay(3f);



    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
