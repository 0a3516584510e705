/// <summary>
/// Defines the three hand values and the three possible round results.
/// </summary>
public enum RPSHand
{
    R,
    P,
    S
}

public enum RPSResult
{
    Win,
    Lose,
    Draw
}
