/*
 * Holds a reference to a RandomBubbles component; no code runs here.
 */
using UnityEngine;

public class ReboteX : MonoBehaviour
{
    public RandomBubbles miBurbuja;
}
