/*
 * Steps the object in large local jumps every 0.2 seconds and destroys it once enemigo is
 * disabled. The direction is chosen once at Start from velocidad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
public class Desvio : MonoBehaviour
{
    public float velocidad;

    void Start()
    {
    // Speeds below 5 run Avance, which moves +500 on local z each step; other speeds run
    // Retroceso, which moves -500.
    if (velocidad < 5f)
    {
    StartCoroutine(Avance());
    }
    else
    {
    StartCoroutine(Retroceso());
    }

    }

public VidaMonstruo enemigo;
void Update()
{
if (enemigo.enabled == false)
{
    Destroy(gameObject);
}
transform.Translate(Vector3.zero);
}

IEnumerator Retroceso()
{
    for(;;)
    {
// Moving before setting the heading means the first step uses the starting orientation; later
// steps use yaw 6000, which is 240 degrees.
transform.Translate(4,2f,-500,Space.Self);
transform.eulerAngles = new Vector3(0,6000,0);
yield return new WaitForSeconds(0.2f);
    }
}

IEnumerator Avance()
{
    for(;;)
    {
transform.Translate(4,2f,500,Space.Self);
transform.eulerAngles = new Vector3(0,3000,0);
yield return new WaitForSeconds(0.2f);
    }
}

}
