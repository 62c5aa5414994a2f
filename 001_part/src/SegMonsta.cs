/*
 * Snaps this object onto colli's world position every frame.
 */
using UnityEngine;

public class SegMonsta : MonoBehaviour
{
    public Transform colli;
    void Update()
    {
        GetComponent<Transform>().position = colli.position;
    }
}
