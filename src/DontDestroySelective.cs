/*
 * Keeps its object across loads only when created in scene 0, and destroys it during a load while
 * the current level index is not 0.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroySelective : MonoBehaviour
{
	public virtual void Awake()
	{
		if (Application.loadedLevel == 0)
		{
			DontDestroy();
		}
	}
	
	public virtual void DontDestroy()
	{
		UnityEngine.Object.DontDestroyOnLoad(this.transform.gameObject);
	}
	
	public virtual void Update()
	{
		if (Application.isLoadingLevel && Application.loadedLevel != 0)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
	
	public virtual void Main(){}
}
