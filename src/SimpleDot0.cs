/*
 * Runs a level where each button release calls flip and the SimpleDot component's FlipDot with the
 * button index, then checks completion and calls Dance once solved; undo repeats the same two
 * calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleDot0 : LevelBase
{
    private SimpleDot simpleDot;

    public override void prepareLevel()
    {
        base.prepareLevel();
        setOffAll();

        simpleDot= dynamicContent.GetComponent<SimpleDot>();
        simpleDot.setUp(3);

    }

    public override void onButtonUp(int btnInd)
    {
        AtmicAction a = new AtmicAction();
        a.btnInd = btnInd;
        PushAction(a);

    }

    protected override void ExecuteAction(AtmicAction act)
    {
        int btnInd = act.btnInd;
        flip(btnInd);
        simpleDot.FlipDot(btnInd);
        checkLevelComplete();
        if (levelCompleted) {
            simpleDot.Dance();
        }
    }
    protected override void UnexecuteAction(AtmicAction act)
    {
        int btnInd = act.btnInd;
        // No snapshot is kept: undo reapplies the same flips with the same index, relying on each
        // reversing itself.
        flip(btnInd);
        simpleDot.FlipDot(btnInd);
    }

}
