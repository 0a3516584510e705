/*
 * Three dots spin at speed 1 from 70, 180 and 230 degrees, and a button reverses its own dot.
 * Completion is checked when all three are within 4 degrees of 0 at once.
 */
using UnityEngine;

public class RotateDirSwitch0 : LevelBase
{
    PlanetScript ps;

    int lineDeg;

    private void Update()
    {
        if (LevelManager.self.curLevelBase != this)
        {
            return;
        }

        if (ps.isNearDeg(ps.degrees[0], 0, 4) &&
        ps.isNearDeg(ps.degrees[1], 0, 4) &&
        ps.isNearDeg(ps.degrees[2], 0, 4))
        {
            setOn(0);
            setOn(1);
            setOn(2);
            checkLevelComplete();
        }
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);

        // Flips only the sign. With every speed at 1, the dots differ only in direction.
        ps.autoRotateSpeed[btnInd] = - ps.autoRotateSpeed[btnInd];
    }

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOff(0);
        setOff(1);
        setOff(2);

        ps = dynamicContent.GetComponent<PlanetScript>();
        ps.init();

        ps.useAutoRotate = true;
        ps.autoRotateSpeed = new float[] { 1f, 1f, 1f };

        ps.setLineDeg(lineDeg);
        ps.RotateDot_Set(0,70,true);
        ps.RotateDot_Set(1,180, true);
        ps.RotateDot_Set(2,230, true);
    }
   
    
}
