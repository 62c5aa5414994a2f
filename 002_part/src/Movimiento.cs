/*
 * Holds a single inspector-set speed value; no behaviour runs here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Movimiento : MonoBehaviour
{
    public float velocidad;
}
