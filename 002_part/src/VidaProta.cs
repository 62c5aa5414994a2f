/*
 * Holds a VidaMonstruo reference, malo; this class runs no code.
 */
using UnityEngine;

public class VidaProta : MonoBehaviour
{
    public VidaMonstruo malo;
}
