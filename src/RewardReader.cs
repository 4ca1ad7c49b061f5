/*
 * Shows the collectible item won on the current level and animates it toward a target. Start picks
 * the sprite sheet for the level's world and the sprite for the level. It then starts a coroutine
 * that sets the localized description and moves, scales and spins the image with DOTween.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class RewardReader : MonoBehaviour
{
    private float animationTime = 1f;
    public Image rewardImage;
    public Text rewardText;
    public Transform rewardImageTarget;
    public Transform rewardPivot;
    // Start is called before the first frame update
    void Start()
    {
        // The world number plus one names the sheet; for example, 0 loads the sheet ending in
        // "Area1".
        int worldNumberKlepto = GameControll.instance.GetWorldNumberKlepto(GameControll.instance.level)+1;
        Sprite[] spriteSheetKleptoItems = Resources.LoadAll<Sprite>("KleptoItems/KB_Objects_Area" + worldNumberKlepto);
        // The index cycles every 70 levels: level 1 and level 71 both give sprite 0, and level 75
        // gives 4.
        this.rewardImage.sprite = spriteSheetKleptoItems[(GameControll.instance.level - 1) % 70];
        StartCoroutine(animationCoroutine());
    }

    IEnumerator animationCoroutine()
    {
        yield return new WaitForSeconds(animationTime / 3.0f);
        rewardText.text = GameControll.instance.dataBase.getItemDesText("AlbumItemDescription_"+ GameControll.instance.level);
        rewardPivot.transform.DOScale(new Vector3(2.0f, 2.0f, 2.0f), animationTime / 2.0f).SetEase(Ease.OutQuart);
        rewardPivot.transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), animationTime / 2.0f).SetEase(Ease.InQuart).SetDelay(animationTime / 2.0f);
        // The pivot first heads for half the target's x and twice its y, so target (4, 3, 0) gives
        // (2, 6, 0). After 0.5 s it moves to the target itself.
        rewardPivot.transform.DOMove(new Vector3(rewardImageTarget.position.x / 2.0f, rewardImageTarget.position.y * 2.0f, rewardImageTarget.position.z), animationTime / 2.0f);
        rewardPivot.transform.DOMove(rewardImageTarget.position, animationTime / 2.0f).SetDelay(animationTime / 2.0f);
        rewardImage.transform.DOLocalRotate(new Vector3(0.0f, 0.0f, 360.0f), animationTime, RotateMode.FastBeyond360).SetEase(Ease.OutSine);
        yield return new WaitForSeconds(animationTime);
        rewardPivot.transform.position = rewardImageTarget.position;
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    
}
