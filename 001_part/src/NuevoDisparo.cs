/*
 * Handles limited-ammo shooting, the aim animation and ammo pickups. A left click fires only when
 * the 0.5 s cooldown from Espera has passed and caset is above 0. Holding the right button sets
 * the Amirar and Minim animator bools. Touching a "PowerUp" trigger refills caset to 4 and sets
 * elInicio on reSet, so its BubbleSpawner schedules another spawn. Visual shows one pistolas
 * object per ammo count.
 */
using UnityEngine;

public class NuevoDisparo : MonoBehaviour
{
         public GameObject balaPrefab;
    public Transform firePoint;
    public Transform personaje;
    public Animator mira;
    public Animator arma;
    public BubbleSpawner reSet;
    public bool paraMirar = false;
    public int caset = 4;
    public bool coolDownShoot = true;
    public GameObject[] pistolas = new GameObject[5];
    void Update()
    {
        // This runs before the shot is handled, so the displayed pistolas object updates one frame
        // after caset drops.
        Visual();
        if (Input.GetMouseButtonDown(0) && coolDownShoot == true && caset >0){
            // The bullet takes personaje's rotation rather than firePoint's, so it faces the
            // body's heading.
            Instantiate(balaPrefab, firePoint.position, personaje.rotation);
            caset--;
            coolDownShoot = false;
            StartCoroutine(Espera());
        }
        if(Input.GetMouseButton(1)){
            paraMirar = true;
        }else{
            paraMirar = false;
        }
        if(paraMirar == true){
            arma.SetBool("Amirar",true);
            mira.SetBool("Minim",true);
        }
        if(paraMirar == false){
            arma.SetBool("Amirar",false);
            mira.SetBool("Minim",false);
        }
    }
    System.Collections.IEnumerator Espera(){
        yield return new WaitForSeconds(0.5f);
        coolDownShoot = true;
    }
    void OnTriggerEnter (Collider other) {
        if(other.tag == "PowerUp"){
           caset = 4;
            reSet.elInicio = true;
            Destroy(other.gameObject);
            }              
        }
        void Visual(){
            // Shows pistolas[4 - caset] and hides the other four; for example, caset 3 shows
            // pistolas[1]. All five entries must be assigned, and other caset values change
            // nothing.
            if(caset==4){
                pistolas[0].SetActive(true);
                pistolas[1].SetActive(false);
                pistolas[2].SetActive(false);
                pistolas[3].SetActive(false);
                pistolas[4].SetActive(false);
            }
        if(caset==3){
                pistolas[0].SetActive(false);
                pistolas[1].SetActive(true);
                pistolas[2].SetActive(false);
                pistolas[3].SetActive(false);
                pistolas[4].SetActive(false);
            }
        if(caset==2){
                pistolas[0].SetActive(false);
                pistolas[1].SetActive(false);
                pistolas[2].SetActive(true);
                pistolas[3].SetActive(false);
                pistolas[4].SetActive(false);
            }
        if(caset==1){
                pistolas[0].SetActive(false);
                pistolas[1].SetActive(false);
                pistolas[2].SetActive(false);
                pistolas[3].SetActive(true);
                pistolas[4].SetActive(false);
            }
            if(caset==0){
                pistolas[0].SetActive(false);
                pistolas[1].SetActive(false);
                pistolas[2].SetActive(false);
                pistolas[3].SetActive(false);
                pistolas[4].SetActive(true);
            }
        
        }
}
