/*
 * Offers coroutines, none started in this class, that fade the sprite's alpha from 1 to 0 under a
 * fixed tint, or stop Fades.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LogoT : MonoBehaviour
{
public IEnumerator Count()
{
yield return new WaitForSeconds(0.01f);
    StopCoroutine("Fades");
}
public IEnumerator Fade()
{
for (float f=1f;f>=0;f-=0.01f)
{
GetComponent<SpriteRenderer>().color = new Color(0.4f,0.5f,0.2f,f);
yield return new WaitForSeconds(0.00002f);
}
StopCoroutine("Fades");
}
public IEnumerator Fades()
{
// Steps of 0.0016 give about 625 iterations, against about 100 in Fade.
for (float f=1f;f>=0;f-=0.0016f)
{
GetComponent<SpriteRenderer>().color = new Color(0.25f,0.25f,0.25f,f);
yield return new WaitForSeconds(0.002f);
}
}
}
