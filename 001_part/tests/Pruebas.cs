/*
 * Checks part 001's scripts, one area per class. Each test builds its objects by hand on the empty
 * scene that Escena leaves, drives frames with Engine.Step and Engine.Run, and feeds input through
 * Press and SetAxis. Collisions and triggers are delivered with SendMessage, and the tests then
 * read positions, counters, PlayerPrefs and the active scene. Every Step advances time by 0.02 s,
 * so Run(1) is 50 frames, and the expected numbers below follow from that.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LogoYMenuTests : Escena
{
    [Fact]
    public void ElLogoApareceSeSostieneSeDesvaneceYCargaElMenu()
    {
        GameObject logo = new GameObject("Logo");
        SpriteRenderer sprite = logo.AddComponent<SpriteRenderer>();
        logo.AddComponent<LogoT>();
        int cuadros = 0, opacos = 0;
        float alfa = 0;
        // Stops when scene 1 loads or after 500 frames (10 s); the sprite reference stays readable
        // after the load empties the scene.
        while (SceneManager.GetActiveScene().buildIndex != 1 && cuadros++ < 500)
        {
            Engine.Step();
            opacos += sprite.material.color.a >= 0.999f ? 1 : 0;
            // The fade out steps 0.1 at a time, as the fade in does, with no piled-up Fades.
            Assert.InRange(alfa - sprite.material.color.a, -0.11f, 0.11f);
            alfa = sprite.material.color.a;
        }
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // More than 25 fully opaque frames means the logo holds for over half a second between the
        // fades.
        Assert.True(opacos > 25);
        Assert.True(sprite.material.color.a < 0.05f);
    }

    [Fact]
    public void AJugarCargaElJuegoYAdiosSale()
    {
        MenuControlla menu = new GameObject("Menu").AddComponent<MenuControlla>();
        menu.AJugar();
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        bool salio = false;
        Application.quitting += () => salio = true;
        menu.Adios();
        Assert.True(salio);
    }
}

public class JugadorTests : Escena
{
    [Fact]
    public void LosEjesMuevenAlJugadorSegunSuFrente()
    {
        Movimiento jugador = new GameObject("Jugador").AddComponent<Movimiento>();
        jugador.transform.rotation = Quaternion.Euler(0, 90, 0);
        Engine.SetAxis("Vertical", 1);
        Engine.SetAxis("Horizontal", 1);
        Engine.Run(1);
        Engine.SetAxis("Vertical", 0);
        Engine.SetAxis("Horizontal", 0);
        // Yawed 90°, the body's forward is +x and its right is -z. One second at full Vertical and
        // Horizontal therefore gives (5, 0, -5): 5 units per second on each axis.
        Cerca(new Vector3(5, 0, -5), jugador.transform.position);
    }

    [Fact]
    public void ElRatonGiraElCuerpoYLaCamaraCabeceaHasta90Grados()
    {
        GameObject cuerpo = new GameObject("Jugador");
        GameObject camara = new GameObject("Camara");
        camara.transform.parent = cuerpo.transform;
        camara.AddComponent<Look>().playerBody = cuerpo.transform;
        Engine.SetAxis("Mouse X", 10);
        Engine.Step();
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // (0.342, 0, 0.9397) is (sin 20°, 0, cos 20°). Mouse X 10 for one 0.02 s frame turns the
        // body 20°, which is 100° per unit of axis per second.
        Cerca(new Vector3(0.342f, 0, 0.9397f), cuerpo.transform.forward);
        Engine.SetAxis("Mouse X", 0);
        Engine.SetAxis("Mouse Y", 1);
        Engine.Step();
        // Mouse Y 1 for one frame pitches the camera 2° upward, read back as 358.
        Assert.Equal(358, camara.transform.localRotation.eulerAngles.x, 3);
        Engine.SetAxis("Mouse Y", 10);
        Engine.Run(0.2f);
        Engine.SetAxis("Mouse Y", 0);
        // Ten frames at 20° each would pitch 200°, but the camera ends looking straight up and the
        // body's yaw is untouched.
        Cerca(Vector3.up, camara.transform.forward);
        Cerca(new Vector3(0.342f, 0, 0.9397f), cuerpo.transform.forward);
    }
}

public class DisparoTests : Escena
{
    readonly NuevoDisparo disparo;

    public DisparoTests()
    {
        GameObject jugador = new GameObject("Jugador");
        // Bullets are expected to face this body's forward, +x, not the fire point's own forward,
        // +z.
        jugador.transform.rotation = Quaternion.Euler(0, 90, 0);
        disparo = jugador.AddComponent<NuevoDisparo>();
        disparo.balaPrefab = Prefab("Bala");
        disparo.firePoint = Punto(1, 2, 3);
        disparo.personaje = jugador.transform;
        disparo.mira = jugador.AddComponent<Animator>();
        disparo.arma = new GameObject("Arma").AddComponent<Animator>();
        disparo.reSet = new GameObject("Spawner").AddComponent<BubbleSpawner>();
        for (int i = 0; i < 5; i++)
        {
            disparo.pistolas[i] = new GameObject("Pistola");
        }
    }

    /// <summary>
    /// Only copies of the inactive bullet template carry an active Collider, so this counts the
    /// bullets fired.
    /// </summary>
    static Collider[] Balas() => Object.FindObjectsOfType<Collider>();

    [Fact]
    public void CuatroBalasSeparadasMedioSegundoYElModeloSigueLasBalas()
    {
        Click();
        Cerca(new Vector3(1, 2, 3), Balas()[0].transform.position);
        Cerca(new Vector3(1, 0, 0), Balas()[0].transform.forward);
        // A second click two frames later fires nothing, as shots need half a second between them.
        Click();
        Assert.Single(Balas());
        // The model shown is pistolas[4 - caset]: index 1 after the first shot, index 4 when all
        // are spent.
        Assert.True(disparo.pistolas[1].activeSelf && !disparo.pistolas[0].activeSelf);
        for (int i = 0; i < 4; i++)
        {
            Engine.Run(0.5f);
            // Four more clicks half a second apart fire three bullets, and the last click finds
            // caset at 0, so the total stays at four.
            Click();
        }
        Assert.Equal(4, Balas().Length);
        Assert.Equal(0, disparo.caset);
        Assert.True(disparo.pistolas[4].activeSelf && !disparo.pistolas[3].activeSelf);
    }

    [Fact]
    public void ElBotonDerechoApuntaMientrasSeMantiene()
    {
        Engine.Press("mouse 1");
        Engine.Step();
        Assert.True(disparo.arma.GetBool("Amirar") && disparo.mira.GetBool("Minim"));
        Engine.Release("mouse 1");
        Engine.Step();
        Assert.False(disparo.arma.GetBool("Amirar") || disparo.mira.GetBool("Minim"));
    }

    [Fact]
    public void LaBotellaRecargaCuatroBalasYAvisaAlSpawner()
    {
        disparo.caset = 0;
        GameObject botella = new GameObject("Botella") { tag = "PowerUp" };
        // The test expects the trigger to refill caset to 4, tell the spawner through elInicio,
        // and leave no bottle collider behind.
        disparo.gameObject.SendMessage("OnTriggerEnter", botella.AddComponent<Collider>());
        Assert.Equal(4, disparo.caset);
        Assert.True(disparo.reSet.elInicio);
        Assert.Empty(Balas());
    }
}

public class BalaZigzagTests : Escena
{
    [Fact]
    public void AvanzaEnZYCambiaDeLadoEntreMedioYUnoYMedioSegundos()
    {
        Desvio bala = new GameObject("Bala").AddComponent<Desvio>();
        Engine.Step();
        float inicio = Time.time, cambio = 0;
        Vector3 paso = bala.transform.position;
        // One frame moves the bullet 0.08 forward and 0.01 sideways, which is 4 and 0.5 units per
        // second at 0.02 s a frame.
        Assert.Equal(0.08f, paso.z, 4);
        Assert.Equal(0.01f, System.Math.Abs(paso.x), 4);
        while (cambio == 0 && Time.time - inicio < 2)
        {
            Vector3 antes = bala.transform.position;
            Engine.Step();
            // A flip is a frame whose sideways step has the opposite sign to the first one. If
            // none comes within 2 s, cambio stays 0 and the range check fails.
            cambio = (bala.transform.position.x - antes.x) * paso.x < 0 ? Time.time - inicio : 0;
        }
        Assert.InRange(cambio, 0.5f, 1.54f);
    }

    [Fact]
    public void ElMonstruoRecibeElGolpeYSaltaAUnPuntoYElMuroSoloDetieneLaBala()
    {
        GameObject monstruo = new GameObject("Monstruo") { tag = "Monsta" };
        Collider cuerpo = monstruo.AddComponent<Collider>();
        VidaMonstruo vida = monstruo.AddComponent<VidaMonstruo>();
        for (int i = 0; i < 3; i++)
        {
            vida.spaPoints[i] = Punto(i, 0, 0);
        }
        var lugares = new System.Collections.Generic.HashSet<float>();
        // No frame passes between hits, so VidaMonstruo gets no Update to end itself at zero and
        // the count runs on from 8 to 8 - 30.
        for (int i = 0; i < 30; i++)
        {
            new GameObject("Bala").AddComponent<Desvio>().gameObject.SendMessage("OnTriggerEnter", cuerpo);
            // The bullet is gone as a result of the hit itself, before any frame.
            Assert.Empty(Object.FindObjectsOfType<Desvio>());
            lugares.Add(monstruo.transform.position.x);
        }
        Assert.Equal(8 - 30, vida.HitsToDefeat);
        // Over 30 hits the monster is expected to land on every one of the three points, and only
        // on them.
        Assert.Equal(new float[] { 0, 1, 2 }, lugares.OrderBy(x => x));
        Desvio contraMuro = new GameObject("Bala").AddComponent<Desvio>();
        Desvio contraOtro = new GameObject("Bala").AddComponent<Desvio>();
        contraMuro.gameObject.SendMessage("OnTriggerEnter", new GameObject("Muro") { tag = "Muros" }.AddComponent<Collider>());
        contraOtro.gameObject.SendMessage("OnTriggerEnter", new GameObject("Otro").AddComponent<Collider>());
        // Only the bullet that hit the "Muros" wall is gone; the one that hit an untagged object
        // remains, and neither costs the monster a hit.
        Assert.Equal(new[] { contraOtro }, Object.FindObjectsOfType<Desvio>());
        Assert.Equal(8 - 30, vida.HitsToDefeat);
    }
}

public class RevolverTests : Escena
{
    [Fact]
    public void SeisDisparosConFuerzaYLaRecargaBloqueaElDisparo()
    {
        GameObject bala = Prefab("Bala");
        bala.AddComponent<Rigidbody>();
        GunShot revolver = new GameObject("Revolver").AddComponent<GunShot>();
        revolver.BulletPrefab = bala;
        revolver.firePointCenter = Punto(1, 2, 3);
        revolver.firePointCenter.rotation = Quaternion.Euler(0, 90, 0);
        Click();
        Click();
        Rigidbody primera = Assert.Single(Object.FindObjectsOfType<Rigidbody>());
        // The second quick click fires nothing; the one bullet starts at the fire point and moves
        // along its forward, +x.
        Cerca(new Vector3(1, 2, 3), primera.transform.position);
        Cerca(new Vector3(0.6f, 0, 0), primera.velocity);
        for (int i = 0; i < 5; i++)
        {
            Engine.Run(0.3f);
            Click();
        }
        Assert.Equal(6, Object.FindObjectsOfType<Rigidbody>().Length);
        // A click 0.6 s before the reload time is up still fires nothing, while one after another
        // 0.6 s fires the seventh bullet.
        Engine.Run(revolver.TimeReloadRevolver - 0.6f);
        Click();
        Assert.Equal(6, Object.FindObjectsOfType<Rigidbody>().Length);
        Engine.Run(0.6f);
        Click();
        Assert.Equal(7, Object.FindObjectsOfType<Rigidbody>().Length);
    }

    [Fact]
    public void LaBalaFrenaCadaCuadroYSeDestruyeContraUnEnemigo()
    {
        Bullet1 bala = new GameObject("Bala").AddComponent<Bullet1>();
        bala.OriginalSpeed = 3;
        bala.transform.rotation = Quaternion.Euler(0, 90, 0);
        float[] avances = new float[4];
        for (int i = 0; i < 4; i++)
        {
            float antes = bala.transform.position.x;
            Engine.Step();
            avances[i] = (float)System.Math.Round(bala.transform.position.x - antes, 4);
        }
        // With OriginalSpeed 3 the steps are 0.06, 0.04 and 0.02, that is 3, 2 and 1 units per
        // second at 0.02 s a frame, and then back to 0.06.
        Assert.Equal(new[] { 0.06f, 0.04f, 0.02f, 0.06f }, avances);
        bala.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Muro") });
        Assert.NotEmpty(Object.FindObjectsOfType<Bullet1>());
        bala.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Enemigo") { tag = "Enemy" } });
        Assert.Empty(Object.FindObjectsOfType<Bullet1>());
    }
}

public class BotellaTests : Escena
{
    [Fact]
    public void LaBotellaApareceVeinteSegundosDespuesDelInicioYDeCadaAviso()
    {
        BubbleSpawner spawner = new GameObject("Spawner").AddComponent<BubbleSpawner>();
        spawner.Bubbles = Prefab("Botella");
        Transform[] puntos = { Punto(0, 0, 0), Punto(1, 0, 0), Punto(2, 0, 0) };
        typeof(BubbleSpawner).GetField("spawnPoint", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(spawner, puntos);
        // Run(19.9) is 995 frames: there is no bottle 19.9 s after the spawner's first frame, and
        // there is one by 20.1 s.
        Engine.Run(19.9f);
        Assert.Empty(Object.FindObjectsOfType<Collider>());
        Engine.Run(0.2f);
        // The bottle is a child of one of the first two points, never the third.
        Assert.Contains(Assert.Single(Object.FindObjectsOfType<Collider>()).transform.parent, puntos.Take(2));
        // Setting elInicio, as a pickup does, starts another 20 s wait, while the first bottle
        // stays.
        spawner.elInicio = true;
        Engine.Run(19.9f);
        Assert.Single(Object.FindObjectsOfType<Collider>());
        Engine.Run(0.2f);
        Assert.Equal(2, Object.FindObjectsOfType<Collider>().Length);
    }

    [Fact]
    public void LaBotellaDerivaYSeDestruyeEntreCuatroYSieteSegundos()
    {
        RandomBubbles botella = new GameObject("Botella").AddComponent<RandomBubbles>();
        Engine.Step();
        float v = botella.v;
        // After one frame the position is (x, y, z) × v × 0.02, with v from 0.25 to 0.75 and each
        // of x, y and z at ±1.
        Assert.InRange(v, 0.25f, 0.75f);
        Assert.All(new[] { botella.x, botella.y, botella.z }, lado => Assert.Equal(1, System.Math.Abs(lado)));
        Cerca(new Vector3(botella.x, botella.y, botella.z) * v * 0.02f, botella.transform.position);
        Engine.Run(1.1f);
        Assert.NotEqual(v, botella.v);
        Engine.Run(2.8f);
        Assert.NotEmpty(Object.FindObjectsOfType<RandomBubbles>());
        Engine.Run(3.2f);
        // The bottle is still alive at 3.92 s, counting the first frame, and gone by 7.12 s.
        Assert.Empty(Object.FindObjectsOfType<RandomBubbles>());
    }

    [Fact]
    public void CadaReboteInvierteSoloSuEje()
    {
        RandomBubbles botella = new GameObject("Botella").AddComponent<RandomBubbles>();
        botella.x = 1;
        botella.y = 1;
        botella.z = 1;
        ReboteX reboteX = new GameObject("ParedX").AddComponent<ReboteX>();
        ReboteY reboteY = new GameObject("ParedY").AddComponent<ReboteY>();
        ReboteZ reboteZ = new GameObject("ParedZ").AddComponent<ReboteZ>();
        reboteX.miBurbuja = reboteY.miBurbuja = reboteZ.miBurbuja = botella;
        reboteX.gameObject.SendMessage("OnCollisionEnter", new Collision());
        Assert.Equal(new[] { -1f, 1, 1 }, new[] { botella.x, botella.y, botella.z });
        reboteY.gameObject.SendMessage("OnCollisionEnter", new Collision());
        reboteZ.gameObject.SendMessage("OnCollisionEnter", new Collision());
        Assert.Equal(new[] { -1f, -1, -1 }, new[] { botella.x, botella.y, botella.z });
    }
}

public class MonstruoTests : Escena
{
    /// <summary>
    /// C# runs this initializer before Escena's constructor, so this player object is made before
    /// the scene is emptied and is not in the scene's object list.
    /// </summary>
    readonly GameObject jugador = new GameObject("Jugador");
    readonly NavMeshAgent agente;
    readonly EnemyBehaviour monstruo;

    public MonstruoTests()
    {
        GameObject cuerpo = new GameObject("Monstruo");
        cuerpo.transform.position = new Vector3(0, 0, 10);
        cuerpo.AddComponent<Collider>();
        agente = cuerpo.AddComponent<NavMeshAgent>();
        monstruo = cuerpo.AddComponent<EnemyBehaviour>();
        monstruo.player = jugador.transform;
        monstruo.playerCamera = jugador.AddComponent<Camera>();
        monstruo.HuntRadio = 15;
    }

    [Fact]
    public void PersigueSinSerVistoYVistoAceleraSegunLaDistancia()
    {
        // The player faces away from the monster at (0, 0, 10). Unseen, the monster heads for the
        // player at speed 3.5 with stopping distance 1.5.
        jugador.transform.rotation = Quaternion.Euler(0, 180, 0);
        jugador.transform.position = new Vector3(1, 0, 0);
        Engine.Step();
        Assert.Equal(3.5f, agente.speed);
        Assert.Equal(1.5f, agente.stoppingDistance);
        Cerca(new Vector3(1, 0, 0), agente.destination);
        jugador.transform.rotation = Quaternion.identity;
        jugador.transform.position = Vector3.zero;
        // Facing the monster from 10 units, inside HuntRadio 15, the speed becomes 5 while the
        // destination stays where it was set.
        Engine.Step();
        Assert.Equal(5f, agente.speed);
        Cerca(new Vector3(1, 0, 0), agente.destination);
        monstruo.HuntRadio = 5;
        Engine.Step();
        // With HuntRadio 5 the same 10 units lie outside the radius, and the speed is 7.
        Assert.Equal(7f, agente.speed);
    }

    [Fact]
    public void UnObstaculoTapaLaVistaYSinJugadorNoHaceNada()
    {
        // A collider halfway between the player and the monster blocks the sight line, so the
        // monster acts as unseen.
        Punto(0, 0, 5).gameObject.AddComponent<Collider>();
        Engine.Step();
        Assert.Equal(3.5f, agente.speed);
        monstruo.player = null;
        agente.speed = 1;
        Engine.Step();
        // With no player, the monster leaves the agent's speed untouched.
        Assert.Equal(1f, agente.speed);
    }

    [Fact]
    public void GiraHaciaElJugadorSoloSobreElEjeVertical()
    {
        jugador.transform.position = new Vector3(10, 8, 10);
        Engine.Run(2);
        // The player is 8 units higher, but the monster's forward stays level, pointing +x toward
        // it.
        Cerca(new Vector3(1, 0, 0), monstruo.transform.forward);
    }

    [Fact]
    public void SeleccionadoDibujaSuRadioEnRojo()
    {
        var consola = System.Console.Out;
        var salida = new System.IO.StringWriter();
        // Gizmos writes to the console, so the console is swapped for a StringWriter while the
        // message is delivered.
        System.Console.SetOut(salida);
        monstruo.gameObject.SendMessage("OnDrawGizmosSelected");
        System.Console.SetOut(consola);
        Assert.Equal("Gizmos: wire sphere at (0.00, 0.00, 10.00), radius 15, RGBA(1.000, 0.000, 0.000, 1.000)", salida.ToString().Trim());
    }
}

public class SeguirYVidaTests : Escena
{
    [Fact]
    public void ElObjetoTomaLaPosicionDeColliCadaCuadro()
    {
        SegMonsta seguidor = new GameObject("Seguidor").AddComponent<SegMonsta>();
        seguidor.colli = Punto(1, 2, 3);
        Engine.Step();
        seguidor.colli.position = new Vector3(4, 5, 6);
        Engine.Step();
        // The follower takes colli's position as of the latest frame, not the one it had at Start.
        Cerca(new Vector3(4, 5, 6), seguidor.transform.position);
    }

    [Fact]
    public void ElMonstruoSinGolpesSeDestruye()
    {
        VidaMonstruo vida = new GameObject("Monstruo").AddComponent<VidaMonstruo>();
        vida.HitsToDefeat = 1;
        Engine.Step();
        // With one hit left the monster stays; at zero it is gone after one frame.
        Assert.Single(Object.FindObjectsOfType<VidaMonstruo>());
        vida.HitsToDefeat = 0;
        Engine.Step();
        Assert.Empty(Object.FindObjectsOfType<VidaMonstruo>());
    }

    [Fact]
    public void ElMonstruoVencidoDaLaVictoriaYCargaElResultado()
    {
        VidaProta prota = new GameObject("Jugador").AddComponent<VidaProta>();
        prota.malo = new GameObject("Monstruo").AddComponent<VidaMonstruo>();
        prota.malo.HitsToDefeat = 0;
        Engine.Step();
        Assert.Equal("You Win", PlayerPrefs.GetString("Valor"));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ChocarConElMonstruoPierdeYOtroChoqueNo()
    {
        VidaProta prota = new GameObject("Jugador").AddComponent<VidaProta>();
        prota.malo = new GameObject("Monstruo").AddComponent<VidaMonstruo>();
        Engine.Step();
        prota.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Muro") });
        // A collision with an untagged object changes neither the saved result nor the scene.
        Assert.Equal(("", 0), (PlayerPrefs.GetString("Valor"), SceneManager.GetActiveScene().buildIndex));
        prota.malo.gameObject.tag = "Monsta";
        prota.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = prota.malo.gameObject });
        // The same collision, with the monster now tagged "Monsta", saves "You Lose" and loads
        // scene 3.
        Assert.Equal(("You Lose", 3), (PlayerPrefs.GetString("Valor"), SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void ElResultadoLiberaElCursorMuestraElValorYVuelveAlMenu()
    {
        PlayerPrefs.SetString("Valor", "You Lose");
        Cursor.lockState = CursorLockMode.Locked;
        Recupera recupera = new GameObject("Recupera").AddComponent<Recupera>();
        recupera.most = new GameObject("Texto").AddComponent<Text>();
        Engine.Step();
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Equal("You Lose", recupera.most.text);
        recupera.DaleClick();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
