/*
 * Stores inspector-set references and tuning values for an enemy; this class runs no code of its
 * own.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
public class EnemyBehaviour : MonoBehaviour
{
    
    public Transform player;
    public Camera playerCamera;
    public float stopDistance;
    public float rotationSpeed;
    public int damageAmount;
    public float HuntRadio;

}
