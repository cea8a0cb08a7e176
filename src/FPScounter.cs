/*
 * Shows the average frames per second in its GUIText, refreshed every updateInterval seconds, and
 * disables itself when no GUIText is attached.
 */
using UnityEngine;

[System.Serializable]
public class FPScounter : MonoBehaviour
{
	public float updateInterval = 0.5f;
	float accum;
	int frames;
	float timeleft;
	
	// Use this for initialization
	public virtual void Start()
	{
		if (!GetComponent<GUIText>())
		{
			MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			this.enabled = false;
		}
		else
		{
			timeleft = this.updateInterval;
		}
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		timeleft -= Time.deltaTime;
		// Frames of 0.02 s at time scale 1 add 50 each, so the shown average is 50.00.
		accum += Time.timeScale / Time.deltaTime;
		frames = frames + 1;
		if (timeleft <= 0)
		{
			GetComponent<GUIText>().text = string.Empty + (accum / frames).ToString("f2");
			timeleft = this.updateInterval;
			accum = 0;
			frames = 0;
		}
	}
	
	public virtual void Main(){}
}
