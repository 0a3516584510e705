/// <summary>
/// A dot of the seven-dot row; the levels set it by value when they undo.
/// </summary>
public class SevenDotsDot : SimpleDotDot
{
    public void SetValue(bool value_)
    {
        SetState(value_, true);
    }
}
