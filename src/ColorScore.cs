/*
 * Each frame, once the shared static flag bonus is set, it sets the color target and turns on
 * coloring, then eases this renderer's green channel toward Color1 while keeping red, blue and
 * alpha.
 */
using UnityEngine;

[System.Serializable]
public class ColorScore : MonoBehaviour
{
    public static bool bonus = false;
    public static int Color1 = 1;
    public static bool coloring = false;
    public CharacterController player1;

    public virtual void Start()
    {
        // coloring is static, so any instance starting clears it for all instances.
        coloring = false;
    }


    public virtual void Update()
    {
        if (bonus)
        {
            color();
            coloring = true;
        }
        // A lerp factor of 0.1 closes a tenth of the remaining gap per frame: green 0.5 toward 1
        // becomes 0.55, then 0.595.
        if (coloring)
            GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, Mathf.Lerp(GetComponent<Renderer>().material.color.g, Color1, 0.1f), GetComponent<Renderer>().material.color.b, GetComponent<Renderer>().material.color.a);
    }


    public virtual void color()
    {
        if (GetComponent<Renderer>().material.color.b < 0.01f
            || GetComponent<Renderer>().material.color.g < 0.01f
            || GetComponent<Renderer>().material.color.r < 0.01f)
                {
                    Color1 = 1;
                }
    }


    public virtual void Main() { }
}
