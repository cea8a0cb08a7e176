/*
 * Runs the second player's boost the same way. When the controller stored in the field player1 is
 * grounded, moving slower than lento along z, and NewConPlayer2's action flag matches the
 * "Controls" pref, FixedUpdate sets the static CharacterMotorPlayer2.acceleration1 to boost.
 * Update then pushes chromatic aberration, blur and vignette toward their targets. If any part of
 * the condition fails, acceleration returns to normalAcceleration and the effects decay toward 0.
 * The two methods check the same test each call.
 */
using System;

[Serializable]
public class BoostPlayer2 : UnityEngine.MonoBehaviour
{
	public UnityEngine.CharacterController player1;
	/// <summary>
	/// Boosting stops once velocity.z reaches this value. It is a strict less-than, so exactly 10
	/// does not boost.
	/// </summary>
	public float lento = 10f;
	public float boost = 100f;
	public float blur = 10f;
	public float colour = 10f;
	public float dark = 10f;
	public float normalAcceleration = 10f;
	public float normalize = 0.01f;
	public float timeEffect = 0.1f;
	public NewConPlayer2 NewCon;
	public Vignetting Vignetting;

	public void FixedUpdate () {

	//---------------- BOOST PLAYER2 NORMAL

		 if (UnityEngine.PlayerPrefs.GetString("Controls") == "Normal") {
			// In Normal mode a true action flag triggers the boost. Pref values other than Normal
			// and Atomic skip both blocks.
			if (player1.velocity.z < lento && player1.isGrounded && NewCon.action == true) {
				CharacterMotorPlayer2.acceleration1 = boost;

			}else {
				CharacterMotorPlayer2.acceleration1 = normalAcceleration;

			}
		}

	//-------------------- BOOST PLAYER2 ATOMIC
	if (UnityEngine.PlayerPrefs.GetString("Controls") == "Atomic") {
			// In Atomic mode the boost applies while the action flag is false, the reverse of
			// Normal.
			if (player1.velocity.z < lento && player1.isGrounded && NewCon.action == false) {
				CharacterMotorPlayer2.acceleration1 = boost;

			}else {
				CharacterMotorPlayer2.acceleration1 = normalAcceleration;

			}
		}
	}

	public void Update () {

		//---------------- BOOST PLAYER2 NORMAL

			 if (UnityEngine.PlayerPrefs.GetString("Controls") == "Normal") {
			if (player1.velocity.z < lento && player1.isGrounded && NewCon.action == true) {
				// A timeEffect of 0.1 closes a tenth of the distance per frame. From 0 toward blur
				// 10 that gives 1, then 1.9.
				Vignetting.chromaticAberrationIntensity = UnityEngine.Mathf.Lerp(Vignetting.chromaticAberrationIntensity,colour,timeEffect);
				Vignetting.blurVignette = UnityEngine.Mathf.Lerp(Vignetting.blurVignette,blur,timeEffect);
				Vignetting.vignetteIntensity = UnityEngine.Mathf.Lerp(Vignetting.vignetteIntensity,dark,timeEffect);
			}else {
				// Lerp toward 0 with 0.01 removes 1% per frame. A value of 10 falls to 9.9, then
				// 9.801.
				Vignetting.chromaticAberrationIntensity = UnityEngine.Mathf.Lerp(Vignetting.chromaticAberrationIntensity,0,normalize);
				Vignetting.blurVignette = UnityEngine.Mathf.Lerp(Vignetting.blurVignette,0,normalize);
				Vignetting.vignetteIntensity = UnityEngine.Mathf.Lerp(Vignetting.vignetteIntensity,0,normalize);
			}
		}

	//-------------------- BOOST PLAYER2 ATOMIC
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
