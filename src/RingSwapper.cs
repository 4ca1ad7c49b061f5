using DG.Tweening;
using UnityEngine;

/// <summary>
/// Holds only row and right; both Unity callbacks are empty.
/// </summary>
public class RingSwapper : MonoBehaviour
{
    public int row;
    public bool right;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        
    }

    
}
