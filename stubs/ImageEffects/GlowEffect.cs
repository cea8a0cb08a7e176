// Stand-in for the engine's standard image effect GlowEffect: it holds the glow tint that the game
// sets; there is no picture for it to act on here.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
    public Color glowTint = new Color(1, 1, 1, 0);
}
