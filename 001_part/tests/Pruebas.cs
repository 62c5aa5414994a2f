using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene, as the engine's state is static.
public abstract class Escena
{
    protected Escena()
    {
        SceneManager.LoadScene(0);
        PlayerPrefs.DeleteAll();
    }

    protected static GameObject Prefab(string nombre)
    {
        GameObject prefab = new GameObject(nombre);
        prefab.SetActive(false);
        return prefab;
    }

    protected static void Click(string boton = "mouse 0")
    {
        Engine.Press(boton);
        Engine.Step();
        Engine.Release(boton);
        Engine.Step();
    }
}

public class RevolverTests : Escena
{
    [Fact]
    public void SeisDisparosYLaRecargaBloqueaElDisparo()
    {
        GameObject bala = Prefab("Bala");
        bala.AddComponent<Rigidbody>();
        bala.AddComponent<Bullet1>();
        GunShot revolver = new GameObject("Revolver").AddComponent<GunShot>();
        revolver.BulletPrefab = bala;
        revolver.firePointCenter = new GameObject("Punta").transform;
        for (int i = 0; i < 6; i++)
        {
            Click();
            Engine.Run(0.3f);
        }
        Assert.Equal(6, Object.FindObjectsOfType<Bullet1>().Length);
        Click();
        Engine.Run(revolver.TimeReloadRevolver - 0.8f);
        Click();
        Assert.Equal(6, Object.FindObjectsOfType<Bullet1>().Length);
        Engine.Run(0.6f);
        Click();
        Assert.Equal(7, Object.FindObjectsOfType<Bullet1>().Length);
    }
}
