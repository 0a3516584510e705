using System.Collections.Generic;

/// <summary>
/// One undoable step: the pressed button and whatever the level saves to take it back.
/// </summary>
public class AtmicAction
{
    public int btnInd;
    public List<int> ints = new List<int>();
    public List<int> intsB = new List<int>();
    public List<int> intsC = new List<int>();
    public List<bool> bools = new List<bool>();
    public List<bool> boolsB = new List<bool>();
    public List<Inctor2> inctors = new List<Inctor2>();
    public int intSp1;
    public int intSp2;
    public bool boolSp1;
    public int selectedInd;
}
