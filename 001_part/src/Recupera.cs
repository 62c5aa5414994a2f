using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Recupera : MonoBehaviour
{
    
    // Start is called before the first frame update
    public Text most;
    void Start()
    {
        // Look locks the cursor during play. Unlocking it here lets the result button be clicked.
        Cursor.lockState = CursorLockMode.None;
        most.text= PlayerPrefs.GetString("Valor");
    }
    public void DaleClick(){
        SceneManager.LoadScene(1);
    }
}
