/*
 * Saves "You Win" under PlayerPrefs key "Valor" once malo's HitsToDefeat reaches zero, or "You
 * Lose" on touching a "Monsta" object, then loads scene index 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VidaProta : MonoBehaviour
{
    public VidaMonstruo malo;
    void Update()
    {
        if(malo.HitsToDefeat <= 0){
            PlayerPrefs.SetString("Valor","You Win");
            SceneManager.LoadScene(3);
        }
    }
    void OnCollisionEnter(Collision collision){
        if (collision.gameObject.tag =="Monsta"){
            PlayerPrefs.SetString("Valor", "You Lose");
            SceneManager.LoadScene(3);

        }
    }
}
