using UnityEngine;

/// <summary>
/// Hides the system cursor and draws cursorImage at the mouse position instead.
/// </summary>
[System.Serializable]
public class YesCursor  : MonoBehaviour
{
    public Texture2D cursorImage;

    public virtual void Start ()
    {
        Screen.showCursor = false;
    }

    public virtual void OnGUI ()
    {
        // Mouse y counts from the bottom and GUI y from the top, so it is flipped; integer
        // division makes the cursor 10 pixels wide on a 1080-pixel-high screen.
        GUI.DrawTexture(new Rect(Input.mousePosition.x,Screen.height - Input.mousePosition.y,Screen.height/100,Screen.height/100),cursorImage);
    }
}
