/*
 * Keeps a link to a RandomBubbles component; this class runs no code.
 */
using UnityEngine;

public class ReboteY : MonoBehaviour
{
    public RandomBubbles miBurbuja;
}
