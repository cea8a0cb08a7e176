/*
 * Gives the player a strong acceleration and a vignette, blur and chromatic-aberration effect
 * while slow and grounded, depending on the saved Controls preference. In Normal mode the boost
 * applies while the NewCon action is held, and in Atomic mode while it is released. FixedUpdate
 * writes the shared static CharacterMotor.acceleration1, and Update eases the Vignetting fields
 * toward their targets. Any other Controls value leaves both untouched.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Boost : MonoBehaviour {
	
	public CharacterController player1;
	public float lento = 10.0f;
	public float boost = 100.0f;
	
	public float blur = 10.0f;
	public float colour = 10.0f;
	public float dark = 10.0f;
	
	public float normalAcceleration = 10.0f;
	public float normalize = 0.01f;
	public float timeEffect = 0.1f;

	public NewCon NewCon;
	

	public Vignetting Vignetting;
	
	void FixedUpdate () {
		if(PlayerPrefs.GetString("Controls") == "Normal"){
			// Boost only below lento forward speed, on the ground, with action held; e.g.
			// z-velocity 12 with lento 10 falls back to normalAcceleration.
			if(player1.velocity.z >= lento || player1.isGrounded == false || NewCon.action == false){
				CharacterMotor.acceleration1 = normalAcceleration;
			} else {
				CharacterMotor.acceleration1 = boost;
			}
		}
		
		
		if(PlayerPrefs.GetString("Controls") == "Atomic"){
			// Same test with the action condition inverted, so Atomic boosts while action is
			// released.
			if(player1.velocity.z >= lento || player1.isGrounded == false || NewCon.action == true){
				CharacterMotor.acceleration1 = normalAcceleration;
			} else {
				CharacterMotor.acceleration1 = boost;
			}
		}	
	
	}
	
	
	 void Update () {
	 	if(PlayerPrefs.GetString("Controls") == "Normal"){
			if(player1.velocity.z >= lento || player1.isGrounded == false || NewCon.action == false){
				// Lerp by a fixed fraction per frame: with normalize 0.01 each frame removes 1% of
				// the remaining intensity, so the fade is slow and depends on frame rate.
				Vignetting.chromaticAberrationIntensity = Mathf.Lerp(Vignetting.chromaticAberrationIntensity, 0f, normalize);
				Vignetting.blurVignette = Mathf.Lerp(Vignetting.blurVignette, 0f, normalize);
				Vignetting.vignetteIntensity = Mathf.Lerp(Vignetting.vignetteIntensity, 0f, normalize);
				
			} else {
				Vignetting.chromaticAberrationIntensity = Mathf.Lerp(Vignetting.chromaticAberrationIntensity, colour, timeEffect);
				Vignetting.blurVignette = Mathf.Lerp(Vignetting.blurVignette, blur, timeEffect);
				Vignetting.vignetteIntensity = Mathf.Lerp(Vignetting.vignetteIntensity, dark, timeEffect);
			}
		}
		if(PlayerPrefs.GetString("Controls") == "Atomic"){
			
			if(player1.velocity.z >= lento || player1.isGrounded == false || NewCon.action == true){
				Vignetting.chromaticAberrationIntensity = Mathf.Lerp(Vignetting.chromaticAberrationIntensity, 0f, normalize);
				Vignetting.blurVignette = Mathf.Lerp(Vignetting.blurVignette, 0f, normalize);
				Vignetting.vignetteIntensity = Mathf.Lerp(Vignetting.vignetteIntensity, 0f, normalize);
				
			} else {
				Vignetting.chromaticAberrationIntensity = Mathf.Lerp(Vignetting.chromaticAberrationIntensity, colour, timeEffect);
				Vignetting.blurVignette = Mathf.Lerp(Vignetting.blurVignette, blur, timeEffect);
				Vignetting.vignetteIntensity = Mathf.Lerp(Vignetting.vignetteIntensity, dark, timeEffect);
			}
		}	
	 }

}
