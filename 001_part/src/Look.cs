using UnityEngine;


public class Look : MonoBehaviour
{
    public Transform playerBody;
    public float mouseSensitivity = 100f;

    private float xRotation = 0f;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        // Recibe el input del mouse
        float mouseInputX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        // Scaling by deltaTime ties turn speed to frame time. At 100 sensitivity, one axis unit in
        // a 0.016 s frame turns 1.6 degrees.
        float mouseInputY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        // Aplica la rotación horizontal al cuerpo del jugador (izquierda-derecha)
        playerBody.Rotate(Vector3.up * mouseInputX);

        // Aplica la rotación vertical a la cámara (arriba-abajo)
        xRotation -= mouseInputY;
        // The clamp stops the camera from pitching past straight up or down and flipping.
        xRotation = Mathf.Clamp(xRotation, -90f, 90f);

        // Aplica la rotación local a la cámara
        transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
    }
}
