/*
 * Main play menu that is active only while CurrentMenu.number equals thismenu (2). While it is
 * active, Update starts switching every frame. Unless a cycle is already running, switching steps
 * the static CurrentSelection through 1, 2 and 3 at one-second intervals. While Action is held,
 * FixedUpdate eases the nero marker's y toward the position for that choice. Releasing Action on 1
 * opens menu 4, on 2 opens menu 3, and on 3 quits the application.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayMenu  : MonoBehaviour
{
    public Transform nero;
    public float position1  = 10.0f;
    public float position2  = -10f;
    public float position3  = -10f;
    public int durata  = 1;
    private float newposition  = 10.0f;
    public int thismenu  = 2;
    /// <summary>
    /// Read by SelectColor to highlight the chosen item; 0 means no choice.
    /// </summary>
    public static int CurrentSelection;
    public bool switchingnow;

    public virtual void Start ()
    {
        CurrentSelection = 0;
    }

    public virtual void FixedUpdate ()
    {
        if (thismenu == CurrentMenu.number)
        {
            if (Input.GetButton("Action"))
            {
                Vector3 pos = nero.position;
                // Moves 10% of the remaining distance per physics step, so the marker slows as it
                // nears its target.
                pos.y = Mathf.Lerp(nero.position.y,newposition,0.1f);
                nero.position = pos;

            }

        }
    }


    public virtual void Update ()
    {
        if (thismenu == CurrentMenu.number)
        {
            // Started every frame; switchingnow keeps only one selection cycle running while the
            // release checks still run each frame.
            StartCoroutine(switching());

            if (CurrentSelection == 1)
            {
                newposition = position1;
            }

            if (CurrentSelection == 2)
            {
                newposition = position2;
            }

            if (CurrentSelection == 3)
            {
                newposition = position3;
            }
        }
     }

    public virtual IEnumerator switching ()
    {
        if (Input.GetButtonUp("Action") && CurrentSelection == 1)
        {
            CurrentMenu.number = 4;
            CurrentSelection = 0;
        }

        if (Input.GetButtonUp("Action") && CurrentSelection == 2)
        {
            CurrentMenu.number = 3;
            CurrentSelection = 0;
        }

        if (Input.GetButtonUp("Action") && CurrentSelection == 3)
        {
            Application.Quit();
        }

        if (switchingnow == false)
        {
            switchingnow = true;
            // Each button waits one second, so the three choices cycle roughly every three
            // seconds.
            yield return StartCoroutine("button1");
            yield return StartCoroutine("button2");
            yield return StartCoroutine("button3");
            switchingnow = false;
        }
    }

    public virtual IEnumerator button1 ()
    {
        CurrentSelection = 1;
        yield return new WaitForSeconds(1);
    }

    public virtual IEnumerator button2 ()
    {
        CurrentSelection = 2;
        yield return new WaitForSeconds(1);
    }

    public virtual IEnumerator button3 ()
    {
        CurrentSelection = 3;
        yield return new WaitForSeconds(1);
    }
}
