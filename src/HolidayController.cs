/*
 * Slides two window decoration objects between a resting and a shifted local position, and shows a
 * random holiday sprite on the bottom one when they come in. Start caches both start and end
 * positions once, so the movement values must be set before the scene starts. Every show or hide
 * call starts a Move coroutine that eases between those cached positions over TimeToMove seconds
 * using TimeCurve. On screens whose long side is at most 1.4 times the short side, the top element
 * is enlarged and its start position is raised.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HolidayController : MonoBehaviour
{
    [Header("Window Decoration Objects")]
    [SerializeField] GameObject topWindowElement = null;
    [SerializeField] GameObject bottomWindowElement = null;
    [SerializeField] Sprite[] holidaySprites = null;
    [SerializeField] AnimationCurve TimeCurve = null;

    #region Private
    private Vector3 TopInitalPos;
    private Vector3 BottomInitalPos;
    private Vector3 TopFinalPos;
    private Vector3 BottomFinalPos;
    private int imageIndex = 0;
    #endregion

    #region Singleton
    /// <summary>
    /// Backing field for Instance; Awake keeps the first controller that wakes and destroys any
    /// later one's GameObject.
    /// </summary>
    private static HolidayController holidayController;
    public static HolidayController Instance
    {
        get => holidayController;
        set => holidayController = value;
    }
    #endregion

    #region Setting Variables Here

    #region Movement
    [Header("Window Decoration Movement Controllers")]
    [SerializeField] float topDistanceToMove = -2.0f;
    [SerializeField] float BottomDistanceToMove = 4.0f;
    [SerializeField] float TimeToMove = 0.5f;
    #endregion

    #region Multiple Resolutions
    [Header("Window Decoration Multiple Resolutions")]
    [SerializeField] float Offset_SquareDeviceScale = 0.27f;
    [SerializeField] float Offset_SquareDevicePos = 35f;
    [SerializeField] float Offset_LargeDevicePos = 150;
    #endregion

    #endregion
    #region Functions

    #region Mono Behaviour
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            return;
        }
        Destroy(gameObject);
    }

    private void Start()
    {
        TopInitalPos = topWindowElement.transform.localPosition;
        BottomInitalPos = bottomWindowElement.transform.localPosition;
        // The end positions differ from the start only on Y, offset by the serialized distances,
        // so X and Z never move.
        TopFinalPos = new Vector3(TopInitalPos.x, TopInitalPos.y + topDistanceToMove, TopInitalPos.z);
        BottomFinalPos = new Vector3(BottomInitalPos.x, BottomInitalPos.y + BottomDistanceToMove, BottomInitalPos.z);

        if (IsSquareDevice())
        {
            topWindowElement.transform.localScale = new Vector3(topWindowElement.transform.localScale.x + Offset_SquareDeviceScale, topWindowElement.transform.localScale.y + Offset_SquareDeviceScale, topWindowElement.transform.localScale.z + Offset_SquareDeviceScale);
            topWindowElement.transform.localPosition = new Vector3(topWindowElement.transform.localPosition.x, topWindowElement.transform.localPosition.y + Offset_SquareDevicePos, topWindowElement.transform.localPosition.z);
            // Re-reads the raised position so the square-device start includes the offset. With Y
            // = 0, the start becomes 35 and the end becomes 35 - 2 - 35 = -2, the same end as on
            // other screens.
            TopInitalPos = topWindowElement.transform.localPosition;
            TopFinalPos = new Vector3(TopInitalPos.x, TopInitalPos.y + topDistanceToMove - Offset_SquareDevicePos, TopInitalPos.z);
        }
    }
    #endregion

    #region Custom Functions
    public void setUpWindowDecorations(bool TurnOn)
    {
        if (TurnOn)
        {
            // Random.Range with ints excludes the upper bound, so the result is 0..Length-1. An
            // empty sprite array gives 0 and the next line's index then throws.
            imageIndex = UnityEngine.Random.Range(0, holidaySprites.Length);
            bottomWindowElement.GetComponent<Image>().sprite = holidaySprites[imageIndex];
        }
        StartCoroutine(Move(TurnOn));
    }

    IEnumerator Move(bool activate)
    {
        float t = 0.0f;
        do
        {
            // Progress grows by the frame time divided by the duration. At 60 fps and 0.5 s each
            // step is about 0.033, so the loop runs about 30 frames and stops once t reaches 1.
            t += Time.deltaTime / TimeToMove;

            if (activate) {
                // Vector3.Lerp clamps the curve value to 0..1, so curve values outside that range
                // hold the element at either end.
                topWindowElement.transform.localPosition = Vector3.Lerp(TopInitalPos, TopFinalPos, TimeCurve.Evaluate(t));
                bottomWindowElement.transform.localPosition = Vector3.Lerp(BottomInitalPos, BottomFinalPos, TimeCurve.Evaluate(t));
            }
            else
            {
                topWindowElement.transform.localPosition = Vector3.Lerp(TopFinalPos, TopInitalPos, TimeCurve.Evaluate(t));
                bottomWindowElement.transform.localPosition = Vector3.Lerp(BottomFinalPos, BottomInitalPos, TimeCurve.Evaluate(t));
            }
            yield return null;
        } while (t < 1f);
    }

    public bool IsSquareDevice()
    {
        // Taking the longer side over the shorter one makes the check independent of orientation.
        // For example, 2048x1536 gives 1.33 (square), while 1920x1080 gives 1.78 (not square).
        float dw = Screen.width > Screen.height ? Screen.width : Screen.height;
        float dh = Screen.width < Screen.height ? Screen.width : Screen.height;
        bool isSquare = false;

        if ((dw / dh) <= 1.4f)
        {
            isSquare = true;
        }
        else
        {
            isSquare = false;
        }

        return isSquare;
    }
    #endregion

    #region ContextMenu
    /// <summary>
    /// Lets the show path, with a random sprite, be run from the component's context menu in the
    /// editor.
    /// </summary>
    [ContextMenu("ShowDecorations")]
    void setUpWindowDecorations()
    {
        imageIndex = UnityEngine.Random.Range(0, holidaySprites.Length);
        bottomWindowElement.GetComponent<Image>().sprite = holidaySprites[imageIndex];
        StartCoroutine(Move(true));
    }

    [ContextMenu("HideDecorations")]
    void WindowDecorationsOut()
    {
        StartCoroutine(Move(false));
    }
    #endregion

    #endregion
}
