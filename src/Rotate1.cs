/*
 * Works like a three-dial lock on PlanetScript: values step in eighths of a turn (45 degrees), and
 * the level is set complete when all three are 0. Button 0 advances dots 0 and 2, button 1 steps
 * dot 1 back, and button 2 advances dots 1 and 2, so the dots cannot be set independently.
 * ExecuteAction snapshots the values into the action before changing them, and UnexecuteAction
 * redraws all three from that snapshot.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rotate1 : LevelBase
{
    PlanetScript ps;
    List<int> values;
    int cellValue= 45;
    int cells= 8;

    public override void prepareLevel()
    {
        base.prepareLevel();

        setOffAll();

        values = new List<int>();
        values.Add(1);
        values.Add(3);
        values.Add(7);

        ps = dynamicContent.GetComponent<PlanetScript>();
        ps.init();
        ps.setLineDeg(0);

        for (int i = 0; i < 3; i++)
        {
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
        // Mathf.Repeat maps negatives upward: dot 1 at 0 minus 1 gives -1, which wraps to 7.
        values[ind] = (int)Mathf.Repeat(values[ind], cells);

        // The third argument is true for forward steps and false for the backward step made by
        // button 1.
        ps.RotateDot_Set(ind, values[ind] * cellValue, (add >=0));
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

        // ExecuteAction enlarges up to two dots, but its final reset covers only DotImgs[i]. These
        // lines reset all three scales.
        ps.DotImgs[0].transform.localScale = Vector3.one;
        ps.DotImgs[1].transform.localScale = Vector3.one;
        ps.DotImgs[2].transform.localScale = Vector3.one;
    }

    protected override void ExecuteAction(AtmicAction act)
    {
        int i = act.btnInd;
        act.ints.AddRange(values);

        if (i ==0)
        {
            ps.DotImgs[0].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
            ps.DotImgs[2].transform.localScale = new Vector3(1.2f,1.2f,1.2f);

            ChangeValue(0, 1); 
            ChangeValue(2, 1);            
        }

        if (i ==1)
        {
            ps.DotImgs[1].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
            ChangeValue(1, -1);   
        }

        if (i ==2)
        {
            ps.DotImgs[1].transform.localScale = new Vector3(1.2f,1.2f,1.2f);
            ps.DotImgs[2].transform.localScale = new Vector3(1.2f,1.2f,1.2f);

            ChangeValue(1, 1);         
            ChangeValue(2, 1);         
        }

        Check();

        ps.DotImgs[i].transform.localScale = Vector3.one;
    }

    protected override void UnexecuteAction(AtmicAction act)
    {
        values.Clear();
        values.AddRange(act.ints.ToArray());

        for (int idx = 0; idx < 3; idx++)
        {
            ps.RotateDot_Set(idx, values[idx] * cellValue, true);
        }
    }

  
   
    
  
}
