/*
 * Base of every test class: xUnit makes a new instance per test, so this constructor loads scene 0
 * and wipes PlayerPrefs before each one, and the helpers build templates, points, clicks and loose
 * vector checks.
 */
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
        prefab.AddComponent<Collider>();
        return prefab;
    }

    protected static Transform Punto(float x, float y, float z)
    {
        Transform punto = new GameObject("Punto").transform;
        punto.position = new Vector3(x, y, z);
        return punto;
    }

    protected static void Click(string boton = "mouse 0")
    {
        Engine.Press(boton);
        Engine.Step();
        // The second Step delivers the release, so a following Click counts as a new press.
        Engine.Release(boton);
        Engine.Step();
    }

    protected static void Cerca(Vector3 esperado, Vector3 real)
    {
        Assert.True(Vector3.Distance(esperado, real) < 1e-3f, esperado + " != " + real);
    }
}
