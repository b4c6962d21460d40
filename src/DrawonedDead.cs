/*
 * Activates DeathAnimObj when a collider whose GameObject is tagged Player enters this trigger.
 */
using UnityEngine;

public class DrawonedDead : MonoBehaviour
{
    public GameObject DeathAnimObj;
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            DeathAnimObj.SetActive(true);
        }
    }
}
