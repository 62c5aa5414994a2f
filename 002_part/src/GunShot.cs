/*
 * Each Fire1 press, unless reloading or empty, spawns BulletPrefab at firePointCenter and spends
 * one of RevolverBullets. At zero, Update starts Reloading, which refills six rounds after
 * TimeReloadRevolver seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GunShot : MonoBehaviour
{
    public GameObject BulletPrefab;
    public Transform firePointCenter;
    public float fuerza;
    public int RevolverBullets;
    public float TimeReloadRevolver;
    public bool  isReloadingRevolver;
    public bool canShoot;
public IEnumerator Reloading()
    {

        isReloadingRevolver = true;

        yield return new WaitForSeconds(TimeReloadRevolver);

        RevolverBullets = 6;    

        isReloadingRevolver = false;
    }
void Update()
{
if (Input.GetButtonDown("Fire1"))
{
    if (isReloadingRevolver == true || RevolverBullets == 0)
    {return;}
GameObject bullet = Instantiate(BulletPrefab, firePointCenter.position, firePointCenter.rotation);
Bullet1 bala = bullet.GetComponent<Bullet1>();
bala.OriginalSpeed = 30f;
RevolverBullets--;
}
if (RevolverBullets == 0 && isReloadingRevolver == false)
{
    // StartCoroutine runs Reloading up to its first yield at once, so the flag is already set and
    // later frames skip this branch.
    StartCoroutine(Reloading());
}
}
}
