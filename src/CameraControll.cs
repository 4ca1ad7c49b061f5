/*
 * Holds only the GameHuds reference, which Scene.Build wires from the canvas.
 */
using UnityEngine;

public class CameraControll : MonoBehaviour
{
    public GameHuds gameHuds;
}
