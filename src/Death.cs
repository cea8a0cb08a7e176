/*
 * On the first trigger entry it disables the camera on the object named CAMERABN and sets the
 * shared static dead flag, so later entries do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Death : MonoBehaviour
{
    public GameObject camera1;
    public static bool dead = false;


    public virtual void Start()
    {
        camera1 = GameObject.Find("CAMERABN");
        dead = false;
    }


    public virtual void OnTriggerEnter()
    {
        if (!dead)
        {
            this.camera1.GetComponent<Camera>().enabled = false;
            dead = true;
        }
    }


    public virtual void Main(){}
}
