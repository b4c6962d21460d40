using System.Collections;
using UnityEngine;

/// <summary>
/// The scene's light and its colours: 0 night, 1 day, 2 start, 3 evening, 4 almost night.
/// GameStateManager reaches it through instanceOfLight, which is set in Awake.
/// </summary>
public class LightsPerLevel : MonoBehaviour
{
    public static LightsPerLevel instanceOfLight;
    public Color[] _colors;
    const float FadeSeconds = 1f;
    Light sceneLight;

    void Awake()
    {
        instanceOfLight = this;
        sceneLight = GetComponent<Light>();
    }

    /// <summary>
    /// Fades the light to the colour; a newer change stops the fade in progress.
    /// </summary>
    public void changelight(Color colour)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(colour));
    }

    public void changelightAtOnce(Color colour)
    {
        StopAllCoroutines();
        sceneLight.color = colour;
    }

    public void ResetBrightness(float brightness)
    {
        sceneLight.intensity = brightness;
    }

    IEnumerator Fade(Color colour)
    {
        Color from = sceneLight.color;
        for (float t = 0; t < FadeSeconds; t += Time.deltaTime)
        {
            sceneLight.color = Color.Lerp(from, colour, t / FadeSeconds);
            yield return null;
        }
        sceneLight.color = colour;
    }
}
