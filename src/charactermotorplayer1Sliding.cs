/*
 * Sliding toggle, a speed of 15, and two control factors.
 */
using System;

[Serializable]
public class charactermotorplayer1Sliding
{
	public bool enabled = true;

	public float slidingSpeed = 15;
	public float sidewaysControl = 1.0f;
	public float speedControl = 0.4f;
}
