/*
 * Three dots spin automatically at speeds 0.5, 1 and 2 from 30, 90 and 150 degrees, and each
 * button reverses its own dot. Each frame checks completion once all three sit within 4 degrees of
 * 0 in that frame.
 */
using UnityEngine;

public class RotateClickRight : LevelBase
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
        // Skips the check while another level is current.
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

    public override void onButtonDown(int btnInd)
    {
        base.onButtonDown(btnInd);
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);

        // Negating keeps the magnitude, so each dot keeps its own speed in either direction.
        ps.autoRotateSpeed[btnInd] = - ps.autoRotateSpeed[btnInd];
    }
   
    
}
