/*
 * Collects objects tagged tag1 once in Awake, then each frame destroys those more than num units
 * behind player1 on the z axis.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DestroyNIgu : MonoBehaviour
{
    public int num = 200;
    public Transform player1;
    public string tag1 = "nometag";
    public GameObject[] tagToDestroy;


    public virtual void Awake()
    {
        tagToDestroy = GameObject.FindGameObjectsWithTag(tag1);
    }


    public virtual void Update()
    {
        foreach (GameObject n in tagToDestroy)
        {
            // Destroyed entries stay in the array but compare equal to null, so they are skipped;
            // with num 200 and the player at z 500, objects below z 300 go.
            if (n != null)
                if (!(n.transform.position.z + this.num >= player1.position.z))
                {
                    UnityEngine.Object.Destroy(n);
                }
        }
    }


    public virtual void Main(){}
}
