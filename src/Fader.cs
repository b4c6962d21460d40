/*
 * Restarts an Animator after a delay: FaderFunc turns it off, and a coroutine turns it back on 3.5
 * s later and destroys the object 5 s after that.
 */
using System.Collections;
using UnityEngine;

public class Fader : MonoBehaviour
{
    public void FaderFunc()
    {
        GetComponent<Animator>().enabled = false;
        Debug.Log("StartOfAnim");
        StartCoroutine(Fadein());
    }
    IEnumerator Fadein()
    {
        yield return new WaitForSeconds(3.5f);
        gameObject.GetComponent<Animator>().enabled = true;
        Debug.Log("EndOfAnim");
        Destroy(gameObject, 5f);
    }
}
