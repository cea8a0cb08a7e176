/*
 * Colors this object's material with selected or unselected, depending on whether thisSelection (1
 * by default) equals PlayMenu.CurrentSelection. The check runs only while Action is held, so the
 * colour stays as it was once the button is released.
 */
using UnityEngine;

[System.Serializable]
public class SelectColor  : MonoBehaviour
{
    public Color selected;
    public Color unselected;
    public bool select;
    public int thisSelection;

    public SelectColor ()
    {
        thisSelection = 1;
    }

    public virtual void Update ()
    {

        if (Input.GetButton("Action"))
        {
            // Both checks run each frame, so select always reflects the latest selection.
            if (thisSelection == PlayMenu.CurrentSelection)
            {
                select = true;
            }

            if (thisSelection != PlayMenu.CurrentSelection)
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
