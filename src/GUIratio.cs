/*
 * Sets x scale to y scale divided by the main camera's aspect, once in Awake; at 16:9, a y of 1
 * gives an x of 0.5625.
 */
using UnityEngine;

[System.Serializable]
public class GUIratio : MonoBehaviour
{
	public virtual void Awake()
	{
		RefreshAspect();
	}
	
	public virtual void RefreshAspect()
	{
		float i = 1 / Camera.main.aspect;
		Vector3 scale = this.transform.localScale;
		scale.x = this.transform.localScale.y * i;
		this.transform.localScale = scale;
	}
	
	public virtual void Main(){}
}
