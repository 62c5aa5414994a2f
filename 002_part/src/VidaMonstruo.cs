/*
 * Desvio watches this component's enabled flag; the class itself runs no code.
 */
using UnityEngine;

public class VidaMonstruo : MonoBehaviour
{
    public int HitsToDefeat;
	public Transform[] spaPoints;
}
