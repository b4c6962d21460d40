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
        // A new request stops the timer of the last one, so only its own 0.95 s disables the Animator.
        StopAllCoroutines();
        StartCoroutine(DisableAnimatorAfterDelay());
    }

    public void CloseDoor()
    {
        DoorAnim.GetComponent<Animator>().enabled = true;
        StartAnimBool = false;
        StopAllCoroutines();
        StartCoroutine(DisableAnimatorAfterDelay());
    }

    public void AgainOpenDoor()
    {

    }

    IEnumerator DisableAnimatorAfterDelay()
    {
        // The Animator is switched off 0.95 s after the call, so the clip must finish within that
        // time or it freezes part way.
        yield return new WaitForSeconds(0.95f);
        // The flag keeps the direction of the last request: true after OpenDoor, false after
        // CloseDoor.
        DoorAnim.GetComponent<Animator>().enabled = false;
    }
}
