/*
 * Stores mouse-look settings; this class runs no code of its own.
 */
using UnityEngine;

public class Look : MonoBehaviour
{
public float mouseSensitivity;
public Transform playerBody;
}
