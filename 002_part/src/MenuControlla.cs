/*
 * AJugar resets key "M" to 0, the value BubbleSpawner's click check requires, then loads
 * SampleScene; Adios quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuControlla : MonoBehaviour
{
    public void AJugar()
    {
        PlayerPrefs.SetInt("M",0);
            SceneManager.LoadScene("SampleScene");
            
    }
    public void Adios()
    {
        Application.Quit();
    }
}
