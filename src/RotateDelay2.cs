/*
 * Three dots spin at speeds 0.5, 1 and 2 from 30, 90 and 150 degrees. Holding a button pauses its
 * dot and releasing resumes it. While this level is current, each frame tests whether all three
 * are within 5 degrees of 0. If so, all buttons light, completion is checked, and a registered
 * completion makes the dots dance.
 */
using UnityEngine;
using DG.Tweening;

public class RotateDelay2 : LevelBase
{
    PlanetScript ps;

    int lineDeg;

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOffAll();

        ps = dynamicContent.GetComponent<PlanetScript>();
        ps.init();

        ps.useAutoRotate = true;
        ps.autoRotateSpeed = new float[] { 0.5f, 1f, 2f };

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
        // The pause lasts as long as the button is held; onButtonUp clears it.
        ps.autoRotatePaused[btnInd] = true ;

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
        // Finishing the grow tween first means the release bounce starts from the full 1.2 scale.
        ps.DotImgs[btnInd].transform.DOKill(true);

        ps.DotImgs[btnInd].transform.DOScale(1f,0.3f).SetEase(Ease.OutElastic);
    }
   
    
}
