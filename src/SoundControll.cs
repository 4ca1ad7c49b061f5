/*
 * Holds the camera shutter clip, which Scene.Build supplies as a bare named AudioClip.
 */
using UnityEngine;

public class SoundControll : MonoBehaviour
{
    public AudioClip cameraShuter;
}
