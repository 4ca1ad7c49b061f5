/*
 * Awake publishes the static Instance; SpawnParticule instantiates the particle prefab as a child
 * of the given pivot.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftsManager : MonoBehaviour
{
    public static GiftsManager Instance;

    public Text coinsText;
    public GameObject particulePrefab;

    void Awake()
    {
        Instance = this;
    }

    public void SpawnParticule(Transform pivot)
    {
        Instantiate(particulePrefab, pivot);
    }
}
