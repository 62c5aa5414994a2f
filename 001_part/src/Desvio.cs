/*
 * Moves a projectile forward at velocidad while it weaves sideways and vertically at 0.5 units per
 * second on each local axis. CorrectorX and CorrectorY each reverse their axis after a random
 * 0.5–1.5 s and then restart themselves. Hitting a "Muros" or "Monsta" trigger destroys the
 * projectile; a "Monsta" hit also teleports the monster's VidaMonstruo to one of its spaPoints and
 * takes one from HitsToDefeat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Desvio : MonoBehaviour
{
    public float velocidad = 4;
    private float ladox;
    private float x;
    private float ladoy;
    private float y;
    public VidaMonstruo enemigo;
    private float rand;
    private int lugar;

    void Start()
    {
        ladox = Random.Range(0f,0.1f);
        // Even odds: a roll up to 0.05 of the 0–0.1 range starts this drift negative.
        if(ladox <= 0.05f){
            x= -.5f;
        }else{
            x=.5f;
        }
        ladoy = Random.Range(0f,0.1f);
        if(ladoy <= 0.05f){
            y= -.5f;
        }else{
            y =.5f;
        }
        StartCoroutine(CorrectorX());
        StartCoroutine(CorrectorY());
    }

    void Update()
    {
        transform.Translate(new Vector3 (x,y,velocidad) * Time.deltaTime);
    }
    void OnTriggerEnter (Collider other) {
        if(other.tag == "Muros" || other.tag == "Monsta"){
             if(other.tag == "Monsta"){
                if(enemigo == null){
                    enemigo = other.GetComponent<VidaMonstruo>();
                }
                // Splits 0–0.3 into thirds for spaPoints indices 0–2, so spaPoints needs at least
                // three entries; for example, 0.15 picks index 1.
                rand = Random.Range(0f, 0.3f);
                if( rand <= 0.3 && rand > 0.2){
                    lugar =2;
                }
                if( rand <= 0.2 && rand > 0.1){
                    lugar =1;
                }
                if (rand <= 0.1 && rand >=0){
                    lugar =0;
                }
                enemigo.transform.position = enemigo.spaPoints[lugar].position;
                enemigo.HitsToDefeat--;
                Debug.Log(enemigo.HitsToDefeat);
            }
            Destroy(gameObject);
        }          
    }
    IEnumerator CorrectorX(){
        yield return new WaitForSeconds(Random.Range(0.5f, 1.5f));
        x = x*-1;
        StartCoroutine(CorrectorX());
    }
    IEnumerator CorrectorY(){
        yield return new WaitForSeconds(Random.Range(0.5f, 1.5f));
        y = y*-1;
        StartCoroutine(CorrectorY());
    }
}
