/*
 * Holds the conditions back panel Image, which Scene.Build assigns.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHuds : MonoBehaviour
{
    public Image conditionsBackPanel;
}
