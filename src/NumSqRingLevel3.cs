/// <summary>
/// Runs the same ring puzzle as the two-by-three level, but on a three-by-three content with hint 2
/// and a nine-value starting order. Button releases are queued as actions. Each action loops the
/// ring one way or the other, or moves everything up. Once Check passes, the level turns everything
/// back on and tests completion.
/// </summary>
public class NumSqRingLevel3 : LevelBase
{
    NumSqRingContent ss;

    public override void prepareLevel()
    {
        base.prepareLevel();
        setOffAll();

        ss = dynamicContent.GetComponent<NumSqRingContent>();
        
        ss.Init(3, 3);
        ss.SetUpHint(2);
        // The nine values must match the cells that Init(3, 3) creates.
        ss.SetUpData(new int[] { 9, 4, 7, 8, 1, 6, 5, 3, 2 });
        ss.Check();
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);
        AtmicAction AA = new AtmicAction();
        AA.btnInd = btnInd;
        PushAction(AA);
    }

    protected override void ExecuteAction(AtmicAction act)
    {

        switch (act.btnInd)
        {
            case 0:
                ss.RingLoop(true);
                break;

            case 1:
                ss.MoveAllUp();
                break;

            case 2:
                ss.RingLoop(false);
                break;
        }

        if (ss.Check())
        {
            setOnAll();
            checkLevelComplete();
        }
    }
}
