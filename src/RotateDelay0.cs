/*
 * Three dots spin at equal speed from 30, 90 and 150 degrees. Holding a button pauses its dot and
 * releasing resumes it, so dots are lined up by delaying them. Each frame while this level is
 * current, all three within 5 degrees of 0 light the buttons and check completion, and a
 * registered completion makes the dots dance.
 */
using UnityEngine;
using DG.Tweening;

public class RotateDelay0 : LevelBase
{
    PlanetScript ps;

    int lineDeg;

    public override void prepareLevel()
    {
        base.prepareLevel();

        ps = dynamicContent.GetComponent<PlanetScript>();
        ps.init();

        ps.useAutoRotate = true;
        ps.autoRotateSpeed = new float[] { 1f, 1f, 1f };

        ps.setLineDeg(lineDeg);
        ps.RotateDot_Set(0,30,true);
        ps.RotateDot_Set(1,90, true);
        ps.RotateDot_Set(2,150, true);
    }

    private void Update()
    {
        if (LevelManager.self.curLevelBase != this)
        {
            return;
        }

        if (ps.isNearDeg(ps.degrees[0], 0, 5) &&
        ps.isNearDeg(ps.degrees[1], 0, 5) &&
        ps.isNearDeg(ps.degrees[2], 0, 5))
        {
            setOn(0);
            setOn(1);
            setOn(2);
            checkLevelComplete();

            if (levelCompleted)
            {
                ps.Dance();
            }
        }
    }

    public override void onButtonDown(int btnInd)
    {
        base.onButtonDown(btnInd);
        ps.autoRotatePaused[btnInd] = true ;

        // DOKill(true) completes any running scale tween first, so the new tween starts from that
        // tween's end value instead of competing with it.
        ps.DotImgs[btnInd].transform.DOKill(true);
        ps.DotImgs[btnInd].transform.DOScale(1.2f,0.2f);

                AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;

        PushAction(act);
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);

        ps.autoRotatePaused[btnInd] = false;
        ps.DotImgs[btnInd].transform.DOKill(true);

        ps.DotImgs[btnInd].transform.DOScale(1f,0.3f).SetEase(Ease.OutElastic);
    }
   
    
}
