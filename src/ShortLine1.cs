/*
 * Builds one level on a ShortLineScript component from six lines, four dots and four nodes named A
 * to D, then turns each button release into an AtmicAction handed to PushAction. ExecuteAction
 * records the board values and each node's toUp flag into that action before moving, and
 * UnexecuteAction puts them back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShortLine1 : LevelBase
{
    /// <summary>
    /// Assigned in prepareLevel, which must run before any action executes or is undone.
    /// </summary>
    private ShortLineScript ss;
    public override void prepareLevel()
    {
        base.prepareLevel();
        setOffAll();

        //Get a reference to ShortLineScript
        ss = dynamicContent.GetComponent<ShortLineScript>();
        ss.Init(new Vector2(-0.5f, 1));

        ss.AddLine(new Inctor2(0, 1), new Inctor2(2, 1));
        ss.AddLine(new Inctor2(1, -1), new Inctor2(2, -1));
        ss.AddLine(new Inctor2(-1, -1), new Inctor2(-1, 1));
        ss.AddLine(new Inctor2(0, -1), new Inctor2(0, 0));
        ss.AddLine(new Inctor2(1, 0), new Inctor2(1, 1));
        ss.AddLine(new Inctor2(2, -1), new Inctor2(2, 0));

        ss.AddDot(new Inctor2(2, 0));
        ss.AddDot(new Inctor2(1, 0));
        ss.AddDot(new Inctor2(0, 0));
        ss.AddDot(new Inctor2(-1, 0));

        ss.AddNode("A", new Inctor2(2, 0),false);
        ss.AddNode("B", new Inctor2(1, 1),false);
        
        ss.AddNode("C", new Inctor2(0, -1),false);
        ss.AddNode("D", new Inctor2(-1, 1),false);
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
        // Clearing first makes a repeated execution replace the snapshot rather than append to it.
        // The snapshot must be taken before the switch, or undo would restore the moved board.
        act.inctors.Clear();
        act.inctors.AddRange(ss.getValues());
        act.bools.Clear();
        foreach (var n in ss.nodes) act.bools.Add(n.toUp);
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
        // Undo only restores the snapshot; the pressed button plays no part in it.
        ss.setValues(act.inctors.ToArray());
        // Nodes are matched by index, which holds because the snapshot walked ss.nodes in the same
        // order.
        for (int i = 0; i < act.bools.Count; i++)
            if (ss.nodes[i].toUp != act.bools[i]) ss.nodes[i].flip();
    }

}
