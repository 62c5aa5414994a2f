using UnityEngine;

public class Bullet1 : MonoBehaviour
{
    public float OriginalSpeed ;
    private float speed;
    public Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        speed = OriginalSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate (Vector3.forward * speed * Time.deltaTime);
        // Speed drops by one per frame, not per second. At zero it restarts from OriginalSpeed, so
        // the motion cycles instead of stopping.
        speed--;
        if(speed<=0){
            speed = OriginalSpeed;
        }
    }
    void OnCollisionEnter(Collision col){
         if(col.gameObject.tag == "Enemy"){
             Destroy (gameObject);
         }
     }
}
