/*
 * Three dots each hold a step count from 0 to 8 and are drawn at that count times 40 degrees, so
 * nine steps make a full 360. Each button advances only its own dot by one step. The level is set
 * complete when all three counts are 0. ExecuteAction stores the values before changing them, so
 * UnexecuteAction can restore and redraw them.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rotate0 : LevelBase
{
    PlanetScript ps;
    List<int> values;
    int cellValue= 40;
    int cells= 9;

    public override void prepareLevel()
    {
        base.prepareLevel();

        values = new List<int>();
        values.Add(1);
        values.Add(6);
        values.Add(8);

        setOffAll();

        ps = dynamicContent.GetComponent<PlanetScript>();
        ps.init();
        ps.setLineDeg(0);

        for (int i = 0; i < 3; i++)
        {
            // Start angles are 40, 240 and 320 degrees.
            ps.RotateDot_Set(i, values[i] * cellValue, true);
        }
    }

    public void Check()
    {
        for (int i = 0; i < 3; i++)
        {
            if (values[i] != 0)
            {
                return;
            }
        }

        SetLevelComplete();
    }

    private void ChangeValue(int ind, int add)
    {
        values[ind] += add;
        // Wraps into 0..8: a count of 8 plus 1 gives 9, which becomes 0.
        values[ind] = (int)Mathf.Repeat(values[ind], cells);

        ps.RotateDot_Set(ind, values[ind] * cellValue, true);
    }

    public override void onButtonDown(int btnInd)
    {
        base.onButtonDown(btnInd);

        ps.DotImgs[btnInd].transform.localScale = new Vector3(1.05f,1.05f,1.05f);
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);

        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;

        PushAction(act);
    }

    protected override void ExecuteAction(AtmicAction act)
    {
        int i = act.btnInd;

        // The snapshot is taken before ChangeValue, so it holds the values as they were before the
        // press.
        act.ints.AddRange(values);

        ChangeValue(i, 1);

        Check();

        ps.DotImgs[i].transform.localScale = Vector3.one;
    }

    protected override void UnexecuteAction(AtmicAction act)
    {
        values.Clear();
        values.AddRange(act.ints.ToArray());

        for (int idx = 0; idx < 3; idx++)
        {
            ps.RotateDot_Set(idx, values[idx] * cellValue, false);
        }
    }

  
   
    
  
}
