using System;
using UnityEngine;

/// <summary>
/// The single-player button reader: NewConPlayer1's rules on the button "Action".
/// </summary>
[Serializable]
public class NewCon : NewConPlayer1
{
    public NewCon()
    {
        button = "Action";
    }
}
