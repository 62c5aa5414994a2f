/*
 * Drives a NavMeshAgent enemy that turns to face the player and acts differently depending on
 * whether the player's camera is looking at it. Update does nothing until player, playerCamera and
 * the agent are all present. Each frame it first refreshes isPlayerLooking through
 * CheckPlayerVision, then rotates, then picks a behaviour. When unseen, it chases at speed 3.5.
 * When seen, it gets no new destination, but its speed is set to 5 inside HuntRadio or 7 beyond
 * it.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyBehaviour : MonoBehaviour
{
    public Transform player;
    public Camera playerCamera;

    public float stopDistance = 1.5f; // Distancia mínima para detenerse

    public float rotationSpeed = 5f; // Velocidad de rotación del enemigo
    public int damageAmount = 10;

    private NavMeshAgent agent;
    private bool isPlayerLooking;
    public float HuntRadio;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        
        if (agent == null)
        {
            Debug.LogError("El objeto no tiene un NavMeshAgent asignado.");
        }

        agent.stoppingDistance = stopDistance; // Mantiene al enemigo a una distancia segura

    }

    void Update()
    {
        if (player == null || playerCamera == null || agent == null)
        {
            return;
        }

        CheckPlayerVision(); 
        RotateTowardsPlayer();

        if (!isPlayerLooking)
        {
            MoveTowardsPlayer(); // Persigue solo si el jugador no lo está mirando
            agent.speed=3.5f;
        }
        else if (Vector3.Distance(player.position, transform.position) < HuntRadio)
        {
            agent.speed=5;
        }else
        agent.speed=7;
        
    }

    void CheckPlayerVision()
    {
        Vector3 direction = transform.position - playerCamera.transform.position;
        direction = direction.normalized; 

        // The enemy counts as seen only within about 45.6 degrees of the camera's forward
        // direction (cosine 0.7), and only if the first collider the ray hits belongs to this very
        // GameObject, so anything in between hides it.
        if (Vector3.Dot(playerCamera.transform.forward, direction) > 0.7f)
        {
            Ray ray = new Ray(playerCamera.transform.position, direction);
            if (Physics.Raycast(ray, out RaycastHit hit))
            {
                if (hit.collider != null && hit.collider.gameObject == gameObject)
                {
                    isPlayerLooking = true;
                    return;
                }
            }
        }
        isPlayerLooking = false;
    }

    void MoveTowardsPlayer()
    {
        if (Vector3.Distance(transform.position, player.position) > stopDistance)
        {
            agent.SetDestination(player.position);
        }
    }

    void RotateTowardsPlayer()
    {
        if (player != null)
        {
            Vector3 direction = player.position - transform.position;
            // Zeroing the vertical part limits turning to the vertical axis, so the enemy never
            // tilts up or down.
            direction.y = 0; // No debe rotar en el eje Y
            Quaternion lookRotation = Quaternion.LookRotation(direction);
            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, rotationSpeed * Time.deltaTime);
        }
    }

    // Visualiza el radio de detección en el editor

    void OnDrawGizmosSelected()
    {
        
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, HuntRadio);
    }
}
