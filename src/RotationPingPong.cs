/*
 * Rocks the object about z between +7 and -7 degrees without end. Each DOTween rotation's
 * completion callback starts the next swing in the opposite direction. initialDir sets the first
 * direction and the duration used for every swing: 5 s toward +7, or 4 s toward -7.
 */
using UnityEngine;
using DG.Tweening;
public class RotationPingPong : MonoBehaviour
{
    public bool initialDir;
    // Start is called before the first frame update
    void Start()
    {
        if (initialDir == true)
        {
            rotatePP(true, 5f);
        }
        else
        {
            rotatePP(false, 4f);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void rotatePP(bool dir, float speed)
    {
        if(dir == true)
        {
            transform.DOLocalRotate(new Vector3(0f, 0f, 7f),speed, RotateMode.Fast).OnComplete(() => rotatePP(!dir, speed)).SetEase(Ease.InOutSine, 1, -1);
        }
        else
        {
            transform.DOLocalRotate(new Vector3(0f, 0f, -7f), speed, RotateMode.Fast).OnComplete(() => rotatePP(!dir, speed)).SetEase(Ease.InOutSine, 1, -1);
        }
    }
}
