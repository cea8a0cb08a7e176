// Stand-in for the engine's standard image effect Vignetting: it holds the settings that the game
// sets; there is no picture for it to act on here.
using UnityEngine;

public class Vignetting : MonoBehaviour
{
    public float vignetteIntensity = 0.375f;
    public float chromaticAberrationIntensity;
    public float blurVignette;
}
