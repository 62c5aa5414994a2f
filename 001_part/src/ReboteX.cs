/*
 * Reverses miBurbuja's x direction whenever this object collides with anything.
 */
using UnityEngine;

public class ReboteX : MonoBehaviour
{
    public RandomBubbles miBurbuja;
    void OnCollisionEnter(Collision collision){
        miBurbuja.x = miBurbuja.x * -1 ;
    }
}
