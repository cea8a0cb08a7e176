using System;

/// <summary>
/// Plain settings holder with no behaviour; Unity shows its public fields inline under the owning
/// component. Per the comment below, speedControl 0.4 with max speed 10 allows nudges of 4.
/// </summary>
[System.Serializable]
public class CharacterMotorSliding  {
	// Does this character personally support sliding?
	// The character must collide with something _and_ be near the ground to slide.
	public bool enabled = true;

	// How fast does the character start sliding when standing on a sloped surface?
	public float slidingSpeed = 15;

	// How much can the player control the character's actions while sliding?  0 = no control, 1 = the player can make us sliding directions change
	public float sidewaysControl = 1.0f;

	// The speed that the player has a say in is this multiplied by the maximum controlled slide speed
	// So, 0.5 would mean that the player can nudge the character to slide faster or slower by half the character's max speed.
	public float speedControl = 0.4f;
}
