/*
 * When enabled, hides the level-conditions back panel and scales this object to full size over 2
 * seconds.
 */
using UnityEngine;
using DG.Tweening;

public class ScaleRewardStars : MonoBehaviour
{
    private void OnEnable()
    {
        GameControll.instance.cameraControll.gameHuds.conditionsBackPanel.gameObject.SetActive(false);
        this.transform.DOScale(new Vector3(1f, 1f, 1f), 2f).SetEase(Ease.OutQuad, 1, -1);
    }
}
