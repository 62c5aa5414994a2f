/*
 * Fades a logo sprite in and out, then loads scene index 1. Count waits one second and starts Fade
 * when t is 0, or Fades otherwise. Both step t by 0.1 every 0.05 s. Fade hands back to Count at
 * full opacity, and Fades sets cambioS once t reaches 0, which Update acts on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogoT : MonoBehaviour
{
    float t = 0;
    bool cambioS;
    void Start()
    {
        StartCoroutine(Count());

    }

    void Update()
    {
        GetComponent<SpriteRenderer>().material.color = new Color (1,1,1,t);
        if(cambioS == true){
            SceneManager.LoadScene(1);
        }
    }
    public IEnumerator Count(){
        print(t);
        yield return new WaitForSeconds(1f);
        if(t == 0f){
            StartCoroutine(Fade());
        } else {
            StartCoroutine(Fades());
        }
        
    }public IEnumerator Fade(){
        yield return new WaitForSeconds(0.05f);
        if(t<1){
            t+= 0.1f;
        }
        if(t>=1f ){
            StartCoroutine(Count());
            yield break;
        }
        StartCoroutine(Fade());
    }public IEnumerator Fades(){
        yield return new WaitForSeconds(0.05f);
        if(t>0){
            t-= 0.1f;
        }
        if(t<=0f){
            cambioS = true;
        }
        StartCoroutine(Fades());
    }
}
