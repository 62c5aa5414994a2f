/*
 * Button handlers: AJugar loads scene index 2, and Adios quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuControlla : MonoBehaviour
{
    public void AJugar(){
        SceneManager.LoadScene(2);
    }
    public void Adios(){
        Application.Quit();
    }
}
