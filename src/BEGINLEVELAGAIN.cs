using System;

[Serializable]
public class BEGINLEVELAGAIN : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform p1;
	public UnityEngine.Transform p2;
	public int finale = 1000;
	public UnityEngine.TrailRenderer t1;
	public UnityEngine.TrailRenderer t2;

	public void Update() {
		// Setting the trail time to 0 before the move, and back to 20 in the next frame once the trail
		// has been drawn empty, keeps the jump to the start from leaving a trail across the track.
		if (p1.position.z > finale)
		{
			t1.time = 0;

			UnityEngine.Vector3 position1 = p1.position;
			position1.z = 0;
			p1.position = position1;
		}
		else if (t1.time == 0) t1.time = 20;

		if (p2.position.z > finale)
		{
			t2.time = 0;

			UnityEngine.Vector3 position2 = p2.position;
			position2.z = 0;
			p2.position = position2;
		}
		else if (t2.time == 0) t2.time = 20;
	}

}
