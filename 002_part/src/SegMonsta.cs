/*
 * Holds one Transform reference, colli; this class runs no code.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
public class SegMonsta : MonoBehaviour
{
    public Transform colli;

}
