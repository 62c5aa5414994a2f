/*
 * Reverses miBurbuja's y direction whenever this object collides with anything.
 */
using UnityEngine;

public class ReboteY : MonoBehaviour
{
    public RandomBubbles miBurbuja;
    void OnCollisionEnter(Collision collision){
        miBurbuja.y = miBurbuja.y * -1 ;
    }
}
