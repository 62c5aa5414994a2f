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
}

public class MenuTests : Escena
{
    [Fact]
    public void AJugarGuardaCeroYCargaLaEscenaYAdiosSale()
    {
        MenuControlla menu = new GameObject("Menu").AddComponent<MenuControlla>();
        PlayerPrefs.SetInt("M", 7);
        menu.AJugar();
        Assert.Equal(0, PlayerPrefs.GetInt("M"));
        Assert.Equal("SampleScene", SceneManager.GetActiveScene().name);
        bool salio = false;
        Application.quitting += () => salio = true;
        menu.Adios();
        Assert.True(salio);
    }
}
