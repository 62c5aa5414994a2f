/*
 * Clicking this sprite while PlayerPrefs key "M" holds 0 hides it and raises elInicio. The next
 * Update then starts a coroutine that loads SampleScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.AI;
public class BubbleSpawner : MonoBehaviour
{
    public bool elInicio;
void OnMouseDown()
    {
        if (PlayerPrefs.GetInt("M")==0)
        {
            elInicio = true;
            GetComponent<SpriteRenderer>().enabled =false;
        }

    }
    void Update()
    {
        if (elInicio == true)
        {
            // Clearing the flag first stops later frames from starting the coroutine again.
            elInicio = false;
            StartCoroutine(CargaEscena());
        }
    }
    public GameObject Bubbles;
    IEnumerator CargaEscena()
    {
                            SceneManager.LoadScene("SampleScene");

        yield return new WaitForSeconds(0.1f);
    }

}
