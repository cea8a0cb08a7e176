using UnityEngine;

[System.Serializable]
public class ForceUp : MonoBehaviour
{
	// Update is called once per frame
	public virtual void Update()
	{
	    // Applied every rendered frame rather than physics step, so total push varies with frame
	    // rate.
	    GetComponent<Rigidbody>().AddForce(Vector3.up*5f);
	}
	
	public virtual void Main(){}
}
