/*
 * Colors this object's material with selected or unselected, depending on whether thisSelection (1
 * by default) equals LevelMenu.CurrentSelection. The check runs only while Action is held, so the
 * colour stays as it was once the button is released.
 */
using UnityEngine;

[System.Serializable]
public class SelectColorLevel  : MonoBehaviour
{
    public Color selected;
    public Color unselected;
    public bool select;
    public int thisSelection;

    public SelectColorLevel ()
    {
        thisSelection = 1;
    }

    public virtual void Update ()
    {

        if (Input.GetButton("Action"))
        {
            // Both tests run each frame, so select tracks the level menu.
            if (thisSelection == LevelMenu.CurrentSelection)
            {
                select = true;
            }

            if (thisSelection != LevelMenu.CurrentSelection)
            {
                select = false;
            }

            if (select == false)
            {
                renderer.material.color = unselected;
            }

            if (select)
            {
                renderer.material.color = selected;
            }
        }
    }
}
