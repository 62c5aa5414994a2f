// Part 001's start: makes the game scene's objects in code, as Unity would load them, and plays a
// scripted round on the engine stand-in until the result scene.
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Loads build scene 2 before anything else, since a load empties the scene. It then builds the
// player with a child camera, the monster with three spawn points, and inactive bottle and bullet
// templates for the spawner and the shooter. After a second of walking, each loop round refills
// from a bottle when caset is 0, shoots once, delivers every bullet's trigger to the monster's
// collider and waits. The loop ends when the monster's defeat loads another scene, and the result
// screen is then built, started and clicked.
SceneManager.LoadScene(2);
GameObject jugador = new GameObject("Jugador");
jugador.AddComponent<Movimiento>();
NuevoDisparo disparo = jugador.AddComponent<NuevoDisparo>();
VidaProta vida = jugador.AddComponent<VidaProta>();
GameObject camara = new GameObject("Camara");
camara.transform.parent = jugador.transform;
camara.transform.position = new Vector3(0, 1.6f, 0);
camara.AddComponent<Look>().playerBody = jugador.transform;

// The tests expect bullet triggers on a "Monsta" object to cost it a hit, and a collision with one
// to lose the game.
GameObject monstruo = new GameObject("Monstruo") { tag = "Monsta" };
monstruo.transform.position = new Vector3(0, 1.6f, 20);
Collider cuerpo = monstruo.AddComponent<Collider>();
VidaMonstruo vidaMonstruo = monstruo.AddComponent<VidaMonstruo>();
for (int i = 0; i < 3; i++)
{
    // Fills three slots of VidaMonstruo's own array, at x = -4, 0 and 4; each hit moves the
    // monster to one of them.
    vidaMonstruo.spaPoints[i] = new GameObject("Aparicion").transform;
    vidaMonstruo.spaPoints[i].position = new Vector3(i * 4 - 4, 1.6f, 20);
}
NavMeshAgent agente = monstruo.AddComponent<NavMeshAgent>();
EnemyBehaviour enemigo = monstruo.AddComponent<EnemyBehaviour>();
enemigo.player = jugador.transform;
enemigo.playerCamera = camara.AddComponent<Camera>();
enemigo.HuntRadio = 10;

GameObject botella = new GameObject("Botella") { tag = "PowerUp" };
// Inactive, so FindObjectsOfType skips the template and finds only spawned copies below, which
// come out active.
botella.SetActive(false);
botella.AddComponent<RandomBubbles>();
botella.AddComponent<Collider>();
BubbleSpawner spawner = new GameObject("BubbleSpawner").AddComponent<BubbleSpawner>();
spawner.Bubbles = botella;
Transform[] puntos = { new GameObject("Punto").transform, new GameObject("Punto").transform, new GameObject("Punto").transform };
typeof(BubbleSpawner).GetField("spawnPoint", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(spawner, puntos);

GameObject bala = new GameObject("Bala");
bala.SetActive(false);
bala.AddComponent<Desvio>();
bala.AddComponent<Collider>();
disparo.balaPrefab = bala;
disparo.firePoint = camara.transform;
disparo.personaje = jugador.transform;
disparo.mira = camara.AddComponent<Animator>();
disparo.arma = jugador.AddComponent<Animator>();
disparo.reSet = spawner;
for (int i = 0; i < 5; i++)
{
    disparo.pistolas[i] = new GameObject("Pistola " + i);
}
vida.malo = vidaMonstruo;

Engine.SetAxis("Vertical", 1);
Engine.Run(1);
Engine.SetAxis("Vertical", 0);
Debug.Log("Jugador en " + jugador.transform.position);
while (SceneManager.GetActiveScene().buildIndex == 2)
{
    if (disparo.caset == 0)
    {
        // The tests expect a bottle 20 s after the spawner starts and 20 s after each pickup, so
        // this may step many frames.
        while (Object.FindObjectsOfType<RandomBubbles>().Length == 0)
        {
            Engine.Step();
        }
        jugador.SendMessage("OnTriggerEnter", Object.FindObjectsOfType<RandomBubbles>()[0].GetComponent<Collider>());
        Debug.Log("Botella recogida a los " + Time.time.ToString("F2") + " s; balas: " + disparo.caset);
    }
    Engine.Press("mouse 0");
    Engine.Step();
    Engine.Release("mouse 0");
    Debug.Log("Disparo; balas: " + disparo.caset + "; velocidad del monstruo: " + agente.speed);
    foreach (Desvio d in Object.FindObjectsOfType<Desvio>())
    {
        d.gameObject.SendMessage("OnTriggerEnter", cuerpo);
    }
    Debug.Log("Monstruo en " + monstruo.transform.position + "; golpes que le quedan: " + vidaMonstruo.HitsToDefeat);
    // 0.6 s is more than the half second the shooter needs between shots.
    Engine.Run(0.6f);
}
Debug.Log("Escena " + SceneManager.GetActiveScene().buildIndex);
Text texto = new GameObject("Texto").AddComponent<Text>();
Recupera recupera = new GameObject("Recupera").AddComponent<Recupera>();
recupera.most = texto;
// One frame runs Recupera's Start, which shows the saved result and frees the cursor.
Engine.Step();
Debug.Log("Resultado: " + texto.text + "; cursor: " + Cursor.lockState);
recupera.DaleClick();
Debug.Log("Escena " + SceneManager.GetActiveScene().buildIndex);
