using UnityEngine;
using System.Collections;


/// <summary>
/// Six-shot revolver with a 0.25 s gap between shots and a 5 s reload once empty.
/// </summary>
public class GunShot : MonoBehaviour
{
    public float fuerza = 30f;
    // Referencia al prefab de la bala que se instanciará
    public GameObject BulletPrefab;
    // Posición desde donde se disparará la bala
    public Transform firePointCenter;
    public int RevolverBullets = 6;
    
    public float TimeReloadRevolver = 5f;
    private float RevolverShotCooldown = 0.25f;
    public bool canShoot = true;
    public bool isReloadingRevolver = false;
    private bool AbleRevolver = true;

    void Update()        
    {
        // Se detecta si el botón izquierdo del mouse es presionado para realizar la acción de disparar
        if (Input.GetMouseButtonDown(0) && isReloadingRevolver == false && canShoot == true && AbleRevolver == true)
        {
            StartCoroutine(Shoot());
        }
        // Reload refills to 6 immediately, so this starts only one reload coroutine. The 5 s wait
        // still blocks firing.
        if (RevolverBullets <= 0){
            StartCoroutine(ReloadRevolver());
            Debug.Log("Reloading");
        }
    }
   IEnumerator Shoot()
    {
        canShoot = false;  // Desactiva la capacidad de disparar

        // Instancia la bala como un objeto del tipo BulletPrefab y lo posiciona en el firePoint
        // y con su rotación para realizar el disparo centrado en el objetivo
        GameObject bullet = Instantiate(BulletPrefab, firePointCenter.position, firePointCenter.rotation);
        // Obtiene la referencia del componente Rigidbody que tiene la bala
        Rigidbody rb = bullet.GetComponent<Rigidbody>();
        // Se le agrega una fuerza a la bala para que se desplace hacia adelante a través de su componente Rigidbody
        rb.AddForce(firePointCenter.forward * fuerza);
        RevolverBullets--;
        // If this cooldown ends during a reload, canShoot turns true again. isReloadingRevolver
        // still keeps Update from firing.
        yield return new WaitForSeconds(RevolverShotCooldown);

        canShoot = true;   // Permitir disparar de nuevo
    }
    IEnumerator ReloadRevolver()
    {
        canShoot = false;   // Desactiva la capacidad de disparar mientras recarga
        isReloadingRevolver = true;
        RevolverBullets = 6;
        yield return new WaitForSeconds(TimeReloadRevolver);
        isReloadingRevolver = false;
        
        canShoot = true;    // Permitir disparar de nuevo
    }
}
