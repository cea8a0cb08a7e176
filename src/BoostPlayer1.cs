/*
 * Runs a boost for one player. A boost happens when the controller in player1 is grounded, moving
 * forward along z slower than lento, and NewCon.action matches the control scheme saved under the
 * "Controls" pref. FixedUpdate then sets the shared static CharacterMotorPlayer1.acceleration1 to
 * boost, and Update eases three Vignetting values toward colour, blur and dark. Otherwise
 * acceleration goes back to normalAcceleration and the three values fade toward 0. Both methods
 * test the same condition, so the physics and the screen effect switch together.
 */
using System;

[Serializable]
public class BoostPlayer1 : UnityEngine.MonoBehaviour
{
	public UnityEngine.CharacterController player1;
	/// <summary>
	/// Forward-speed limit for boosting. With the default of 10, a velocity.z of 5 can boost but 12
	/// cannot.
	/// </summary>
	public float lento = 10f;
	public float boost = 100f;
	public float blur = 10f;
	public float colour = 10f;
	public float dark = 10f;
	public float normalAcceleration = 10f;
	public float normalize = 0.01f;
	public float timeEffect = 0.1f;
	public NewConPlayer1 NewCon;
	public Vignetting Vignetting;

	public void FixedUpdate () {

	//---------------- BOOST PLAYER1 NORMAL

		 if (UnityEngine.PlayerPrefs.GetString("Controls") == "Normal") {
			// The Normal scheme boosts while the action flag is true. A pref value other than
			// Normal or Atomic matches neither block, so acceleration1 is left as it was.
			if (player1.velocity.z < lento && player1.isGrounded && NewCon.action == true) {
				CharacterMotorPlayer1.acceleration1 = boost;

			}else {
				CharacterMotorPlayer1.acceleration1 = normalAcceleration;

			}
		}

	//-------------------- BOOST PLAYER1 ATOMIC
	if (UnityEngine.PlayerPrefs.GetString("Controls") == "Atomic") {
			// The Atomic scheme reverses the input: the boost applies while the action flag is
			// false.
			if (player1.velocity.z < lento && player1.isGrounded && NewCon.action == false) {
				CharacterMotorPlayer1.acceleration1 = boost;

			}else {
				CharacterMotorPlayer1.acceleration1 = normalAcceleration;

			}
		}
	}

	public void Update () {

		//---------------- BOOST PLAYER1 NORMAL

			 if (UnityEngine.PlayerPrefs.GetString("Controls") == "Normal") {
			if (player1.velocity.z < lento && player1.isGrounded && NewCon.action == true) {
				// Lerp covers timeEffect of the remaining gap each frame. With 0.1, going from 0
				// toward colour 10 gives 1, then 1.9, then 2.71.
				Vignetting.chromaticAberrationIntensity = UnityEngine.Mathf.Lerp(Vignetting.chromaticAberrationIntensity,colour,timeEffect);
				Vignetting.blurVignette = UnityEngine.Mathf.Lerp(Vignetting.blurVignette,blur,timeEffect);
				Vignetting.vignetteIntensity = UnityEngine.Mathf.Lerp(Vignetting.vignetteIntensity,dark,timeEffect);
			}else {
				// With normalize at 0.01, each effect loses 1% of its value per frame, so it fades
				// much more slowly than it rose.
				Vignetting.chromaticAberrationIntensity = UnityEngine.Mathf.Lerp(Vignetting.chromaticAberrationIntensity,0,normalize);
				Vignetting.blurVignette = UnityEngine.Mathf.Lerp(Vignetting.blurVignette,0,normalize);
				Vignetting.vignetteIntensity = UnityEngine.Mathf.Lerp(Vignetting.vignetteIntensity,0,normalize);
			}
		}

	//-------------------- BOOST PLAYER1 ATOMIC
	if (UnityEngine.PlayerPrefs.GetString("Controls") == "Atomic") {
			if (player1.velocity.z < lento && player1.isGrounded && NewCon.action == false) {
				Vignetting.chromaticAberrationIntensity = UnityEngine.Mathf.Lerp(Vignetting.chromaticAberrationIntensity,colour,timeEffect);
				Vignetting.blurVignette = UnityEngine.Mathf.Lerp(Vignetting.blurVignette,blur,timeEffect);
				Vignetting.vignetteIntensity = UnityEngine.Mathf.Lerp(Vignetting.vignetteIntensity,dark,timeEffect);
			}else {
				Vignetting.chromaticAberrationIntensity = UnityEngine.Mathf.Lerp(Vignetting.chromaticAberrationIntensity,0,normalize);
				Vignetting.blurVignette = UnityEngine.Mathf.Lerp(Vignetting.blurVignette,0,normalize);
				Vignetting.vignetteIntensity = UnityEngine.Mathf.Lerp(Vignetting.vignetteIntensity,0,normalize);
			}
		}
	}

}
