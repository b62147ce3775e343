/// <summary>
/// The kind of a PowerUp.
/// </summary>
public enum PowerUpType { }
