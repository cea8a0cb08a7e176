/*
 * Drives speed feedback for Player1 from the CharacterController's world z velocity. It plays a
 * one-shot boom near boomSpeed and, above it, mutes the wind, tints a glow effect and pulses the
 * shared Cannon.effect blur. It also counts physics steps spent above boomSpeed in gold. Start
 * must find the named camera, or glow stays null.
 */
using System;
using UnityEngine;

[Serializable]
public class SonicBoomPlayer1 : MonoBehaviour
{
    public SonicBoomPlayer1()
    {
        boomSpeed = 600;
        blur = 0.12f;
        soglia = 0.1f;
        noGlow = true;
        nomecamera = "CAMERACOLORI";
    }

    public virtual void Start()
    {
        speed1 = boomSpeed;
        gold = 0;
        // GameObject.Find returns null when no object has this name, and then this line throws.
        glow = GameObject.Find(nomecamera).GetComponent<GlowEffect>();
    }

    public virtual void Update()
    {
        AudioListener.volume = PlayerPrefs.GetFloat("Volume");
        // The boom sounds above 595 (boomSpeed - 5). boomPlayed latches so it plays once until
        // speed drops below 595, and it stays silent while in a cannon.
        if ((((player1.velocity.z > (boomSpeed - 5f)) && (!boomPlayed)) && !Cannon.inacannon))
        {
            boomSound.Play();
            boomPlayed = true;
        }

        if (((player1.velocity.z < (boomSpeed - 5f)) && boomPlayed))
            boomPlayed = false;
        if (((player1.velocity.z > boomSpeed)))
        {
            vento.volume = 0f;
            if ((noGlow && !Cannon.inacannon))
            {
                glow.glowTint.r = 1f;
                glow.glowTint.g = 0.7f;
                glow.glowTint.b = 0f;
                noGlow = false;
            }

            // With blur 0.12 and soglia 0.1, the effect goes 0, 0.06, 0.09, then 0.105. That
            // crosses the threshold, so it switches to decaying by 10% per frame: 0.0945 on that
            // same frame.
            if ((!blurring && !Cannon.inacannon))
                Cannon.effect = Mathf.Lerp(Cannon.effect, blur, 0.5f);
            if ((((Cannon.effect > soglia) && !Cannon.inacannon)))
                blurring = true;
            if ((blurring && !Cannon.inacannon))
                Cannon.effect = Mathf.Lerp(Cannon.effect, 0f, 0.1f);
        }
        else
        {
            if (!noGlow)
            {
                glow.glowTint = Color.black;
                noGlow = true;
            }

            // Above soglia the effect keeps easing toward zero. blurring resets so the next burst
            // starts with a fresh pulse.
            if ((!(Cannon.effect <= soglia)))
                Cannon.effect = Mathf.Lerp(Cannon.effect, 0f, 0.1f);
            blurring = false;
            vento.volume = 0.5813954f;
        }
    }

    public virtual void FixedUpdate()
    {
        // At exactly 600 the z velocity does not count, because the comparison is strict.
        if ((player1.velocity.z > boomSpeed))
            gold += 1;
    }

    public void Main()
    {
    }

    public CharacterController player1;
    public int boomSpeed;
    public float blur;
    public float soglia;
    bool blurring;
    bool boomPlayed;
    public bool noGlow;
    public int gold;
    public AudioSource boomSound;
    public AudioReverbFilter reverb1;
    public AudioSource vento;
    public GlowEffect glow;
    public string nomecamera;
    public static int speed1;
}
