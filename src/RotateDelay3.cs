/*
 * Three dots rotate automatically. Each press cycles its dot's speed factor through 1, 2 and 4 and
 * sets the rotation speed to half that factor (0.5, 1 or 2). Completion is checked once all three
 * are within 5 degrees of 0 in the same frame, and a registered completion makes the dots dance.
 */
using UnityEngine;
using DG.Tweening;

public class RotateDelay3 : LevelBase
{
    PlanetScript ps;

    int lineDeg;

    int[] rotSpeeds;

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

        // Starts in step with the speeds above: 1, 2 and 4 times 0.5 give 0.5, 1 and 2.
        rotSpeeds = new int[] {1,2,4 };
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
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);

        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;

        PushAction(act);

        if (rotSpeeds[btnInd]  == 1)
        {
            rotSpeeds[btnInd] = 2;
        }
        else if (rotSpeeds[btnInd]  == 2)
        {
            rotSpeeds[btnInd] = 4;
        }
        else
        {
            rotSpeeds[btnInd] = 1;
        }

        ps.DotImgs[btnInd].transform.DOScale(1.2f,0.2f);
        // Delayed by the 0.2 seconds of the grow tween, so the two scale tweens run one after the
        // other.
        ps.DotImgs[btnInd].transform.DOScale(1f,0.3f).SetEase(Ease.OutElastic).SetDelay(0.2f);
        ps.autoRotateSpeed[btnInd] = rotSpeeds[btnInd] * 0.5f;
    }
   
    
}
