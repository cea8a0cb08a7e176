using System;

/// <summary>
/// The single-player sonic boom: SonicBoomPlayer1's behaviour, with the run's gold in a static
/// that the score screen reads.
/// </summary>
[Serializable]
public class SonicBoom : SonicBoomPlayer1
{
    public new static int gold;

    public override void Start()
    {
        base.Start();
        gold = 0;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        gold = base.gold;
    }
}
