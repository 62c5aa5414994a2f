/*
 * Holding Fire2 sets paraMirar, and releasing it clears both that and mira's animo flag. A Fire1
 * press outside the 0.2-second cooldown fires a bullet and updates both animators and the pistol
 * models.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NuevoDisparo : MonoBehaviour
{
    public GameObject balaPrefab;
    public Transform firePoint;
    public Transform personaje;
    
    public int caset;
    public bool coolDownShoot;
    public Animator mira;
    public Animator arma;
    IEnumerator esperacion()
    {
        coolDownShoot = true;
        yield return new WaitForSeconds(0.2f);
        coolDownShoot = false;

    }
    public GameObject[] pistolas;
    public BubbleSpawner reSet;

    public bool paraMirar;
    void Update()
    {
        if (Input.GetButton("Fire2"))
        {
            paraMirar = true;
            
        }   
        if (Input.GetButtonUp("Fire2"))
        {
            paraMirar = false;
            mira.SetBool("animo",false);
        }
        
        if (Input.GetButtonDown("Fire1") && coolDownShoot == false)
        {

                // Hides pistolas 4 through 7, then shows 7, so the array needs at least eight
                // entries; entries 0 to 3 are untouched.
                for (caset = 4; caset < 8; caset++)
                {
                pistolas[caset].SetActive(false);
            
                }
                pistolas[7].SetActive(true);
                mira.SetBool("animo",true);
                arma.SetBool("fuego",true);
                StartCoroutine("esperacion");

                // The bullet spawns at this object's position with personaje's rotation, but its
                // impulse follows firePoint.forward, so the two can point differently.
                GameObject Bullet = Instantiate(balaPrefab,transform.position,personaje.rotation);
                Bullet.GetComponent<Rigidbody>().AddForce(firePoint.forward * 50f ,ForceMode.Impulse);

        }
    }

}
