/*
 * Reverses miBurbuja's z direction whenever this object collides with anything.
 */
using UnityEngine;

public class ReboteZ : MonoBehaviour
{
    public RandomBubbles miBurbuja;
    void OnCollisionEnter(Collision collision){
        miBurbuja.z = miBurbuja.z * -1 ;
    }
}
