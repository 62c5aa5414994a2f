using UnityEngine;

public class Movimiento : MonoBehaviour
{   
    private float movimientoX;
    private float movimientoZ;
    public float velocidad = 5f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update() {

        bool VaAaumentar = Input.GetKey (KeyCode.LeftShift);
        bool vadisminui = Input.GetKey (KeyCode.LeftControl);
        movimientoX = Input.GetAxisRaw ("Horizontal") * Time.deltaTime;
        movimientoZ = Input.GetAxisRaw ("Vertical") * Time.deltaTime;
        // Translate uses local space, so input moves along the player's facing. Held input at
        // velocidad 5 covers 5 units per second.
        GetComponent<Transform>().Translate(new Vector3(movimientoX *velocidad,0,movimientoZ*velocidad));
    }
}
