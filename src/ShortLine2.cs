/*
 * Builds one level on a ShortLineScript component whose four lines form a closed rectangle from
 * (-2,-1) to (2,3), with four dots and nodes A to D on its edges, then pushes each button release
 * as an AtmicAction. ExecuteAction snapshots board values and toUp flags before moving so
 * UnexecuteAction can restore them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShortLine2 : LevelBase
{
    private ShortLineScript ss;
    public override void prepareLevel()
    {
        base.prepareLevel();
        setOffAll();

        //Get a reference to ShortLineScript
        ss = dynamicContent.GetComponent<ShortLineScript>();
        ss.Init(new Vector2(0, 0));

        ss.AddLine(new Inctor2(-2, 3), new Inctor2(2, 3));
        ss.AddLine(new Inctor2(-2, -1), new Inctor2(2, -1));
        ss.AddLine(new Inctor2(-2, -1), new Inctor2(-2, 3));
        ss.AddLine(new Inctor2(2, -1), new Inctor2(2, 3));

        ss.AddDot(new Inctor2(2, 2));
        ss.AddDot(new Inctor2(-2, 1));
        ss.AddDot(new Inctor2(2, 0));
        ss.AddDot(new Inctor2(-2, -1));

        ss.AddNode("A", new Inctor2(-1, 3),false);
        ss.AddNode("B", new Inctor2(2, 3),false);
        
        ss.AddNode("C", new Inctor2(-2, -1),false);
        ss.AddNode("D", new Inctor2(1, -1),false);
    }


    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);
        AtmicAction a = new AtmicAction();
        a.btnInd = btnInd;
        PushAction(a);
    }

    protected override void ExecuteAction(AtmicAction act)
    {
        int btnInd = act.btnInd;
        act.inctors.Clear();
        act.inctors.AddRange(ss.getValues());
        act.bools.Clear();
        foreach (var n in ss.nodes) act.bools.Add(n.toUp);
        // An index other than 0, 1 or 2 matches no case: nothing moves, yet the snapshot is still
        // stored and completion still checked.
        switch (btnInd)
        {

            case 0:
                ss.MoveAll(new Inctor2(-1, 0));
                break;
            case 1:
                ss.MoveAll_Go();
                break;
            case 2:
                ss.MoveAll(new Inctor2(1, 0));
                break;

        }
        if (ss.levelComplete) { 
            SetLevelComplete();
        }
    }
    protected override void UnexecuteAction(AtmicAction act)
    {
        ss.setValues(act.inctors.ToArray());
        // Only nodes whose toUp differs from the snapshot are flipped, so nodes already matching
        // stay untouched.
        for (int i = 0; i < act.bools.Count; i++)
            if (ss.nodes[i].toUp != act.bools[i]) ss.nodes[i].flip();
    }

}
