using UnityEngine;

public class VidaMonstruo : MonoBehaviour
{
    /// <summary>
    /// Desvio lowers this on each hit. At zero or below, the monster destroys itself on the next
    /// Update.
    /// </summary>
    public int HitsToDefeat = 8;
    public Transform[] spaPoints= new Transform[3];

    // Update is called once per frame
        void Update()
        {
            if (HitsToDefeat <= 0)
            {
                Destroy(gameObject);
            }
        }
}
