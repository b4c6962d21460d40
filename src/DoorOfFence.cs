using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the gate animation for a fixed window, then switches the Animator off so the gate holds
/// its last pose. StartAnimBool records the direction of the last request.
/// </summary>
public class DoorOfFence : MonoBehaviour
{
    public GameObject DoorAnim;
    public static DoorOfFence DoorFenceInstance;
    public bool StartAnimBool;

    void Awake()
    {
        // The static points at whichever DoorOfFence the scene search finds first, not necessarily
        // this one when several exist.
        DoorFenceInstance = FindObjectOfType<DoorOfFence>();
        StartAnimBool = false;
    }

    public void OpenDoor()
    {
        DoorAnim.GetComponent<Animator>().enabled = true;
        StartAnimBool = true;
        // Each call starts its own coroutine, and nothing stops one already running. Two quick
        // calls leave two timers that both disable the Animator.
        StartCoroutine(magic());
    }

    public void CloseDoor()
    {
        DoorAnim.GetComponent<Animator>().enabled = true;
        StartAnimBool = false;
        StartCoroutine(magic());
    }

    public void AgainOpenDoor()
    {

    }

    IEnumerator magic()
    {
        // The Animator is switched off 0.95 s after the call, so the clip must finish within that
        // time or it freezes part way.
        yield return new WaitForSeconds(0.95f);
        // Both branches disable the Animator and only invert the flag. After OpenDoor it ends
        // false, after CloseDoor it ends true.
        if (StartAnimBool)
        {
            DoorAnim.GetComponent<Animator>().enabled = false;
            StartAnimBool = false;
        }
        else
        {
            DoorAnim.GetComponent<Animator>().enabled = false;
            StartAnimBool = true;
        }
    }
}
