/*
 * Bullet data; GunShot writes OriginalSpeed as 30 on each spawned bullet.
 */
using UnityEngine;

public class Bullet1 : MonoBehaviour
{
    
    public float OriginalSpeed;
    public Rigidbody rb;
}
