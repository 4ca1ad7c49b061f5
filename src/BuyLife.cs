/*
 * Holds only the lives window controller reference, with no behaviour of its own.
 */
using UnityEngine;

public class BuyLife : MonoBehaviour
{
    public LifeShowGet LifeWindowController;
}
