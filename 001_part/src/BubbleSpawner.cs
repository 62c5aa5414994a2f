/*
 * Spawns a Bubbles instance 20 seconds after Start, and again 20 seconds after each time elInicio
 * is set true, which NuevoDisparo does on a PowerUp pickup.
 */
using UnityEngine;
using System.Collections;

public class BubbleSpawner : MonoBehaviour
{
    [SerializeField] Transform[]spawnPoint=new Transform[3];
    private float SpawnPlace;
    public bool elInicio;
    public GameObject Bubbles;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Spawn());
    }

    // Update is called once per frame
    void Update()
    {
        if(elInicio == true){
            elInicio = false;
            StartCoroutine(Spawn());
        }
    }
    IEnumerator Spawn(){
        yield return new WaitForSeconds(20f);
        SpawnPlace = Random.Range(0f,1f);
        // Rolls of 0.49 or less make the instance a child of spawnPoint[0], and higher rolls make
        // it a child of spawnPoint[1].
        if(SpawnPlace <=.49f){
            Instantiate (Bubbles, spawnPoint[0]);
        }else {
            Instantiate (Bubbles, spawnPoint[1]);
        }   
        Debug.Log("Bottle has Spawn in: " + SpawnPlace);
    }
}
