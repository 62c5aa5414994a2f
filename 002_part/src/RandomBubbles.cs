/*
 * Both coroutines tick every 0.01 seconds and y selects which one acts: 1 moves the object by (x,
 * v, z) locally each tick, 2 sets rotation to (x*v, 0, x).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
public class RandomBubbles : MonoBehaviour
{
public int y;
public float x;
public float z;
public float v;

void Start()
{
StartCoroutine(Desplazamiento());
StartCoroutine(Giro());
}

IEnumerator Desplazamiento()
{
for(;;)
    {
if (y == 1)
{
 transform.Translate(x, v, z);
 transform.eulerAngles += new Vector3 (0,0,0);
}
 yield return new WaitForSeconds(0.01f);
    }   
}
IEnumerator Giro()
{
for(;;)
{
if (y == 2)
{
 transform.eulerAngles = new Vector3 (x*v,0,x); 
}
 yield return new WaitForSeconds(0.01f);
}
}

}
