// Part 002's start: makes each scene's objects in code, as Unity would load them, and plays them on
// the engine stand-in: the menu, the revolver until it reloads, one shot, and the score.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays part 002 one scene after another. AJugar loads "SampleScene" and stores M as 0, which
// empties the scene, so all later objects are made after it. The revolver fires Fire1 until it
// starts reloading and waits out the 2 s reload. It is then disabled, so the next Fire1 reaches
// only NuevoDisparo, and finally the result screen's DaleClick shows the stored score.
new GameObject("Menu").AddComponent<MenuControlla>().AJugar();
Debug.Log("Escena " + SceneManager.GetActiveScene().name + "; M = " + PlayerPrefs.GetInt("M"));

GameObject bala = new GameObject("Bala");
bala.SetActive(false);
bala.AddComponent<Rigidbody>();
bala.AddComponent<Bullet1>();
GameObject jugador = new GameObject("Jugador");
GunShot revolver = jugador.AddComponent<GunShot>();
revolver.BulletPrefab = bala;
revolver.firePointCenter = jugador.transform;
revolver.RevolverBullets = 6;
revolver.TimeReloadRevolver = 2;
while (!revolver.isReloadingRevolver)
{
    Engine.Press("Fire1");
    Engine.Step();
    Engine.Release("Fire1");
    Engine.Step();
    Debug.Log("Disparo del revolver; balas: " + revolver.RevolverBullets);
}
Engine.Run(2.1f);
Debug.Log("Recargado; balas: " + revolver.RevolverBullets);
revolver.enabled = false;

NuevoDisparo disparo = jugador.AddComponent<NuevoDisparo>();
disparo.balaPrefab = bala;
disparo.firePoint = jugador.transform;
disparo.personaje = jugador.transform;
disparo.mira = jugador.AddComponent<Animator>();
disparo.arma = new GameObject("Arma").AddComponent<Animator>();
disparo.pistolas = new GameObject[8];
for (int i = 0; i < 8; i++)
{
    disparo.pistolas[i] = new GameObject("Pistola " + i);
}
Engine.Press("Fire1");
Engine.Step();
Engine.Release("Fire1");
// New objects go to the end of the scene list and the template is inactive, so the last Rigidbody
// found is the newest bullet.
Rigidbody tiro = Object.FindObjectsOfType<Rigidbody>()[^1];
Debug.Log("Disparo; animo: " + disparo.mira.GetBool("animo") + ", fuego: " + disparo.arma.GetBool("fuego") + ", velocidad de la bala: " + tiro.velocity);

Text texto = new GameObject("Texto").AddComponent<Text>();
Recupera recupera = new GameObject("Recupera").AddComponent<Recupera>();
recupera.most = texto;
recupera.DaleClick();
Debug.Log(texto.text);
