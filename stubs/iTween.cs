// Stand-in for the iTween animation library (no registry serves it for this host): ScaleTo hands the
// scaling to the DOTween stand-in's tweens.
using DG.Tweening;
using UnityEngine;

public class iTween
{
    public static void ScaleTo(GameObject target, Vector3 scale, float time) => target.transform.DOScale(scale, time);
}
