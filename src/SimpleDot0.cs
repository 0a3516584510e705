using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dot-flipping level; a flip is its own inverse, so undo repeats it.
/// </summary>
public class SimpleDot0 : LevelBase
{
    private SimpleDot simpleDot;

    public override void prepareLevel()
    {
        base.prepareLevel();
        setOffAll();

        simpleDot= dynamicContent.GetComponent<SimpleDot>();
        // The argument 3 is passed to setUp before any flip can happen.
        simpleDot.setUp(3);

    }

    public override void onButtonUp(int indF0)
    {
        AtmicAction a = new AtmicAction();
        a.indF0 = indF0;
        PushAction(a);

    }

    protected override void ExecuteAction(AtmicAction act)
    {
        int indF0 = act.indF0;
        // The base state and the visible dot are flipped together so they stay in step.
        flip(indF0);
        simpleDot.FlipDot(indF0);
        checkLevelComplete();
        if (levelCompleted) {
            simpleDot.Dance();
        }
    }
    protected override void UnexecuteAction(AtmicAction act)
    {
        int indF0 = act.indF0;
        // Flipping the same index again reverses the action; no snapshot is needed.
        flip(indF0);
        simpleDot.FlipDot(indF0);
    }

}
