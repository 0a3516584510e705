/*
 * Builds one level on a ShortLineScript component from eight lines, four dots and nodes A to D,
 * then calls CheckUp once the nodes are in place. Button releases become AtmicActions;
 * ExecuteAction records board values and node toUp flags before each move, and UnexecuteAction
 * restores them from that record.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShortLine3 : LevelBase
{
    /// <summary>
    /// Assigned in prepareLevel and used by every action afterwards.
    /// </summary>
    private ShortLineScript ss;
    public override void prepareLevel()
    {
        base.prepareLevel();
        setOffAll();

        //Get a reference to ShortLineScript
        ss = dynamicContent.GetComponent<ShortLineScript>();
        ss.Init(new Vector2(0, 1));

        ss.AddLine(new Inctor2(-2, -2), new Inctor2(2, -2));
        ss.AddLine(new Inctor2(-2, 0), new Inctor2(2, 0));
        ss.AddLine(new Inctor2(0, 1), new Inctor2(1, 1));
        ss.AddLine(new Inctor2(-2, 2), new Inctor2(0, 2));
        ss.AddLine(new Inctor2(-2, -2), new Inctor2(-2, 2));
        ss.AddLine(new Inctor2(0, -2), new Inctor2(0, 2));
        ss.AddLine(new Inctor2(1, 0), new Inctor2(1, 1));
        ss.AddLine(new Inctor2(2, -2), new Inctor2(2, 0));

        ss.AddDot(new Inctor2(2, -1));
        ss.AddDot(new Inctor2(-2, 2));
        ss.AddDot(new Inctor2(0, 0));
        ss.AddDot(new Inctor2(-2, -2));

        ss.AddNode("A", new Inctor2(-2, 1),false);
        ss.AddNode("B", new Inctor2(1, 1),false);
        
        ss.AddNode("C", new Inctor2(-1, -2),false);
        ss.AddNode("D", new Inctor2(2, -1),false);
        // Placed after every AddNode call so it acts on the full set of lines, dots and nodes.
        ss.CheckUp();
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
        // Completion is read after the move, so a move that finishes the board triggers
        // SetLevelComplete within the same action.
        if (ss.levelComplete) { 
            SetLevelComplete();
        }
    }
    protected override void UnexecuteAction(AtmicAction act)
    {
        ss.setValues(act.inctors.ToArray());
        // Each node's flag is compared with the value recorded at the same index, since both loops
        // walk ss.nodes in one order.
        for (int i = 0; i < act.bools.Count; i++)
            if (ss.nodes[i].toUp != act.bools[i]) ss.nodes[i].flip();
    }

}
