/*
 * DaleClick shows the integer under key "M", or 0 if unset, in most.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Recupera : MonoBehaviour
{
    public Text most;
    public void DaleClick()
    {
        most.text = "Maximo Puntaje:  " + PlayerPrefs.GetInt("M");
    }
}
