using UnityEngine;

/// <summary>
/// The run's values, kept from the runner every physics step and from zero at the level's start.
/// </summary>
[System.Serializable]
public class Valori : MonoBehaviour
{
    public CharacterController giocatore;
    // The level's score script; the values stay as they are once it has ended the run.
    public LoadAndScore_mysql punteggioFinale;
    // Points that each dot gives.
    public int valorePuntino = 10;
    // Top forward speed of this run, in m/s.
    public static float velocita;
    // Whole metres run forward.
    public static int distanza;
    public static int puntiBonus;
    public static int punteggio;
    private float partenza;

    public virtual void Start()
    {
        velocita = 0;
        distanza = 0;
        puntiBonus = 0;
        punteggio = 0;
        partenza = giocatore.transform.position.z;
    }

    public virtual void FixedUpdate()
    {
        if (punteggioFinale.livellofinito == 1)
            return;
        if (giocatore.velocity.z > velocita)
            velocita = giocatore.velocity.z;
        // The best top speed of all runs.
        if (velocita > PlayerPrefs.GetFloat("topSpeed"))
            PlayerPrefs.SetFloat("topSpeed", velocita);
        distanza = (int) (giocatore.transform.position.z - partenza);
        puntiBonus = NewScore.bonusPoints * valorePuntino;
        punteggio = distanza + puntiBonus;
    }
}
