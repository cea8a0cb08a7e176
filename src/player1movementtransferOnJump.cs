/// <summary>
/// A one-value enum whose only member is PermaTransfer.
/// </summary>
public enum player1movementtransferOnJump { PermaTransfer }
