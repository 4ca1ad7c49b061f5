/*
 * Holds a cat index and a spawn pivot, both public but hidden in the Inspector.
 */
using UnityEngine;

public class MapCatGiftController : MonoBehaviour
{
    [HideInInspector] public int index;
    [HideInInspector] public Transform pivotSpawn;
}
