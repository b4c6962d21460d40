using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen: its own object is shown, and the scene loads after the delay.
/// </summary>
public class Loading : MonoBehaviour
{
    public void LoadLevel(string scene, float delay)
    {
        gameObject.SetActive(true);
        StartCoroutine(LoadAfter(scene, delay));
    }

    IEnumerator LoadAfter(string scene, float delay)
    {
        yield return new WaitForSeconds(delay);
        SceneManager.LoadScene(scene);
    }
}
