/*
 * Checks part 002's scripts on Escena's empty scene: the menu and score screen, the revolver,
 * NuevoDisparo, the Desvio bullet and the sprite scripts, driven by frames, Fire1 and Fire2 clicks
 * and SendMessage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuYPuntajeTests : Escena
{
    [Fact]
    public void AJugarGuardaCeroYCargaLaEscenaYAdiosSale()
    {
        MenuControlla menu = new GameObject("Menu").AddComponent<MenuControlla>();
        PlayerPrefs.SetInt("M", 7);
        menu.AJugar();
        Assert.Equal(0, PlayerPrefs.GetInt("M"));
        // AJugar loads by name, so the test reads the scene's name, not its build index.
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        bool salio = false;
        Application.quitting += () => salio = true;
        menu.Adios();
        Assert.True(salio);
    }

    [Fact]
    public void DaleClickMuestraElPuntajeGuardadoOCero()
    {
        Recupera recupera = new GameObject("Recupera").AddComponent<Recupera>();
        recupera.most = new GameObject("Texto").AddComponent<Text>();
        recupera.DaleClick();
        // The text has two spaces after the colon, and shows 0 when M was never stored.
        Assert.Equal("Maximo Puntaje:  0", recupera.most.text);
        PlayerPrefs.SetInt("M", 7);
        recupera.DaleClick();
        Assert.Equal("Maximo Puntaje:  7", recupera.most.text);
    }
}

public class ArmasTests : Escena
{
    [Fact]
    public void ElRevolverSinBalasRecargaSeisUnaVezYLuegoDispara()
    {
        GameObject bala = Prefab("Bala");
        bala.AddComponent<Bullet1>();
        GunShot revolver = new GameObject("Revolver").AddComponent<GunShot>();
        revolver.BulletPrefab = bala;
        revolver.firePointCenter = Punto(1, 2, 3);
        revolver.firePointCenter.rotation = Quaternion.Euler(0, 90, 0);
        revolver.TimeReloadRevolver = 1;
        // With no bullets at the start, the first click begins the reload; the second, during it,
        // changes nothing.
        Click("Fire1");
        Assert.True(revolver.isReloadingRevolver);
        Click("Fire1");
        Engine.Run(0.9f);
        Assert.Equal(0, revolver.RevolverBullets);
        // 1.1 s after the first click, the reload of TimeReloadRevolver = 1 is done.
        Engine.Run(0.2f);
        Click("Fire1");
        Bullet1 tiro = Assert.Single(Object.FindObjectsOfType<Bullet1>());
        Assert.Equal(30f, tiro.OriginalSpeed);
        Cerca(new Vector3(1, 2, 3), tiro.transform.position);
        Cerca(new Vector3(1, 0, 0), tiro.transform.forward);
        Engine.Run(0.1f);
        // One shot after a single reload to six leaves five.
        Assert.Equal(5, revolver.RevolverBullets);
    }

    [Fact]
    public void NuevoDisparoMuestraLaPistolaAnimaYEmpujaLaBalaConEspera()
    {
        GameObject jugador = new GameObject("Jugador");
        jugador.transform.position = new Vector3(1, 2, 3);
        NuevoDisparo disparo = jugador.AddComponent<NuevoDisparo>();
        disparo.balaPrefab = Prefab("Bala");
        disparo.balaPrefab.AddComponent<Rigidbody>();
        disparo.firePoint = Punto(0, 0, 0);
        disparo.firePoint.rotation = Quaternion.Euler(0, 90, 0);
        disparo.personaje = Punto(0, 0, 0);
        disparo.personaje.rotation = Quaternion.Euler(0, 180, 0);
        disparo.mira = jugador.AddComponent<Animator>();
        disparo.arma = jugador.AddComponent<Animator>();
        disparo.pistolas = Enumerable.Range(0, 8).Select(i => new GameObject("Pistola")).ToArray();
        Click("Fire1");
        // After one shot with eight models, indices 0–3 and 7 are shown and 4–6 are hidden.
        Assert.Equal(new[] { true, true, true, true, false, false, false, true }, disparo.pistolas.Select(p => p.activeSelf));
        Assert.True(disparo.mira.GetBool("animo") && disparo.arma.GetBool("fuego"));
        Rigidbody tiro = Assert.Single(Object.FindObjectsOfType<Rigidbody>());
        // The bullet starts at the player's position and faces personaje's forward (0, 0, -1), yet
        // moves along the fire point's forward, +x.
        Cerca(new Vector3(1, 2, 3), tiro.transform.position);
        Cerca(new Vector3(0, 0, -1), tiro.transform.forward);
        Cerca(new Vector3(50, 0, 0), tiro.velocity);
        Click("Fire1");
        // A second click two frames later fires nothing; one 0.2 s on fires again.
        Assert.Single(Object.FindObjectsOfType<Rigidbody>());
        Engine.Run(0.2f);
        Click("Fire1");
        Assert.Equal(2, Object.FindObjectsOfType<Rigidbody>().Length);
        Engine.Press("Fire2");
        Engine.Step();
        Assert.True(disparo.paraMirar);
        Engine.Release("Fire2");
        Engine.Step();
        // Releasing Fire2 also clears the "animo" flag that the shot set.
        Assert.False(disparo.paraMirar || disparo.mira.GetBool("animo"));
    }

    [Fact]
    public void LaBalaSaltaQuinientosAdelanteOAtrasYMuereConSuEnemigo()
    {
        VidaMonstruo enemigo = new GameObject("Monstruo").AddComponent<VidaMonstruo>();
        Desvio adelante = new GameObject("Bala").AddComponent<Desvio>();
        Desvio atras = new GameObject("Bala").AddComponent<Desvio>();
        adelante.velocidad = 4;
        atras.velocidad = 5;
        adelante.enemigo = atras.enemigo = enemigo;
        Engine.Step();
        // After one frame, velocidad 4 puts its bullet 500 ahead and velocidad 5 puts its bullet
        // 500 behind, both at x 4 and y 2.
        Cerca(new Vector3(4, 2, 500), adelante.transform.position);
        Cerca(new Vector3(4, 2, -500), atras.transform.position);
        Vector3 antes = adelante.transform.position;
        Engine.Run(0.3f);
        // 15 more frames move the forward bullet 500 along its forward and leave the two bullets
        // at yaw 120° and 240°.
        Assert.Equal(500, Vector3.Dot(adelante.transform.position - antes, adelante.transform.forward), 2);
        Assert.Equal(new[] { 120f, 240f }, new[] { adelante.transform.eulerAngles.y, atras.transform.eulerAngles.y });
        enemigo.enabled = false;
        Engine.Step();
        // Disabling the enemy's VidaMonstruo is enough for both bullets to be gone after one
        // frame.
        Assert.Empty(Object.FindObjectsOfType<Desvio>());
    }
}

public class SpritesTests : Escena
{
    [Fact]
    public void ElClicConCeroOcultaElSpriteYCargaLaEscena()
    {
        BubbleSpawner boton = new GameObject("Boton").AddComponent<BubbleSpawner>();
        SpriteRenderer sprite = boton.gameObject.AddComponent<SpriteRenderer>();
        PlayerPrefs.SetInt("M", 3);
        boton.gameObject.SendMessage("OnMouseDown");
        Engine.Step();
        Assert.True(sprite.enabled);
        // With M at 3 the click does nothing: the sprite stays and no named scene is loaded.
        Assert.Null(SceneManager.GetActiveScene().name);
        PlayerPrefs.SetInt("M", 0);
        boton.gameObject.SendMessage("OnMouseDown");
        // With M at 0 the sprite hides at once, while "SampleScene" loads only after a frame.
        Assert.False(sprite.enabled);
        Engine.Step();
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LaBurbujaSeMueveGiraOSeQuedaSegunY()
    {
        RandomBubbles[] burbujas = Enumerable.Range(1, 3).Select(y => new GameObject("Burbuja").AddComponent<RandomBubbles>()).ToArray();
        foreach (RandomBubbles b in burbujas)
        {
            b.y = System.Array.IndexOf(burbujas, b) + 1;
            (b.x, b.v, b.z) = (2, 3, 4);
        }
        Engine.Run(0.04f);
        // With x, v and z at 2, 3 and 4, y = 1 moves the object by (2, 3, 4) each frame, reaching
        // (4, 6, 8) after two frames. y = 2 turns it instead, and y = 3 leaves it as it was.
        Cerca(new Vector3(4, 6, 8), burbujas[0].transform.position);
        Cerca(new Vector3(6, 0, 2), burbujas[1].transform.eulerAngles);
        Cerca(Vector3.zero, burbujas[1].transform.position);
        Cerca(Vector3.zero, burbujas[2].transform.position);
        Cerca(Vector3.zero, burbujas[2].transform.eulerAngles);
    }

    [Fact]
    public void ElLogoSeDesvaneceEnSuColorOEnGrisYLaCuentaTermina()
    {
        LogoT logo = new GameObject("Logo").AddComponent<LogoT>();
        SpriteRenderer sprite = logo.gameObject.AddComponent<SpriteRenderer>();
        logo.StartCoroutine(logo.Fade());
        // The color is already set before any frame, since a coroutine runs up to its first yield.
        Assert.Equal(new Color(0.4f, 0.5f, 0.2f, 1), sprite.color);
        Engine.Run(2.1f);
        Assert.Equal((0.4f, 0.5f, 0.2f), (sprite.color.r, sprite.color.g, sprite.color.b));
        Assert.InRange(sprite.color.a, 0, 0.01f);
        logo.StartCoroutine("Fades");
        // Started by name, Fades turns the sprite gray and has it transparent by 12.6 s.
        Assert.Equal(new Color(0.25f, 0.25f, 0.25f, 1), sprite.color);
        Engine.Run(12.6f);
        Assert.Equal((0.25f, 0.25f, 0.25f), (sprite.color.r, sprite.color.g, sprite.color.b));
        Assert.InRange(sprite.color.a, 0, 0.01f);
        // Count stops the running Fades after 0.01 s, and Fade stops it when it ends.
        logo.StartCoroutine("Fades");
        logo.StartCoroutine(logo.Count());
        Engine.Run(1);
        Assert.InRange(sprite.color.a, 0.99f, 1);
        logo.StartCoroutine("Fades");
        logo.StartCoroutine(logo.Fade());
        Engine.Run(12.6f);
        Assert.InRange(sprite.color.a, 0.8f, 0.9f);
    }
}
