/*
 * Moves a bubble along a random diagonal in local space, picking each axis sign at even odds;
 * ReboteX, ReboteY and ReboteZ later flip those signs. Cambio rerolls the speed v every second.
 * AutoDestruccion uses the int Random.Range, so the bubble lives 4, 5, 6 or 7 seconds.
 */
using UnityEngine;
using System.Collections;

public class RandomBubbles : MonoBehaviour
{
    public int y;
    private float ranY;
    public float x;
    private float ranX;
    public float z;
    private float ranZ;
    public float v;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Cambio());
        StartCoroutine(AutoDestruccion());
        ranY = Random.Range(0f,0.1f);
        if(ranY <= 0.05f){
            y=-1;
        }else{
            y=1;
        }
        ranX = Random.Range(0f,0.1f);
        if(ranX <= 0.05f){
            x=-1;
        }else{
            x=1;
        }
        ranZ = Random.Range(0f,0.1f);
        if(ranZ <= 0.05f){
            z=-1;
        }else{
            z=1;
        }
    }

    // Update is called once per frame
    void Update()
    {
       // The (±1, ±1, ±1) vector has length about 1.73, so the actual speed is v times that.
       transform.Translate(new Vector3 (x,y,z) * v * Time.deltaTime); 
    }
    IEnumerator Cambio(){
        v = Random.Range(0.25f,.75f);
        yield return new WaitForSeconds(1f);
        StartCoroutine(Cambio());
    }
    IEnumerator AutoDestruccion(){
        yield return new WaitForSeconds(Random.Range(4,8));
        Destroy(this.gameObject);
    }
   
}   
