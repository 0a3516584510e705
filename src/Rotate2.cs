/*
 * Three PlanetScript dots hold values in eighths of a turn. Button 0 adds 1 to dot 0 and adds
 * toggleB and toggleC, each +1 or -1, to dots 1 and 2. Buttons 1 and 2 only flip those signs,
 * updating the button icon and the setSq marker to show the current sign. The level is set
 * complete when all three values are 0. Each action stores the values and both toggles before
 * anything changes, and UnexecuteAction restores them and redraws icons and markers from the
 * restored signs.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Rotate2 : LevelBase
{
    ButtonIconHelper helper;
    PlanetScript ps;
    List<int> values;
    int cellValue= 45;
    int cells= 8;

    /// <summary>
    /// +1 adds a step to dot 1 on each button 0 press, and -1 removes one. toggleC does the same
    /// for dot 2.
    /// </summary>
    int toggleB = 1;
    int toggleC = 1;

    public override void prepareLevel()
    {
        base.prepareLevel();

        helper = GetComponent<ButtonIconHelper>();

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

        // Reset here so each preparation starts with both toggles at +1.
        toggleB = 1;
        toggleC = 1;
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
        values[ind] = (int)Mathf.Repeat(values[ind], cells);

        ps.RotateDot_Set(ind, values[ind] * cellValue, (add >=0));
    }

    public override void onButtonDown(int btnInd)
    {
        base.onButtonDown(btnInd);

        // Only button 0 turns dots, so only it gets the press-down scale feedback.
        if (btnInd == 0)
        {
            ps.DotImgs[0].transform.localScale = new Vector3(1.05f,1.05f,1.05f);
            ps.DotImgs[1].transform.localScale = new Vector3(1.05f,1.05f,1.05f);
            ps.DotImgs[2].transform.localScale = new Vector3(1.05f,1.05f,1.05f);
        }
    }

    public override void onButtonUp(int btnInd)
    {
        base.onButtonUp(btnInd);

        AtmicAction act = new AtmicAction();
        act.btnInd = btnInd;

        PushAction(act);

        ps.DotImgs[0].transform.localScale = Vector3.one;
        ps.DotImgs[1].transform.localScale = Vector3.one;
        ps.DotImgs[2].transform.localScale = Vector3.one;
    }

    protected override void ExecuteAction(AtmicAction act)
    {
        int i = act.btnInd;
        act.ints.AddRange(values);
        act.intSp1 = toggleB;
        act.intSp2 = toggleC;

        if (i ==0)
        {
            ChangeValue(0, 1); 
            // With toggleB at -1 and dot 1 at 3, this gives 2. From 0 it would wrap to 7.
            ChangeValue(1, toggleB); 
            ChangeValue(2, toggleC);                 
        }

        if (i == 1)
        {
            toggleB *= -1;

            if (toggleB == -1)
            {
                // Icon 1 marks the reversed (-1) state and icon 0 the normal one.
                helper.setBtnIcon(1,1);
            }
            else
            {
                helper.setBtnIcon(1,0);
            }

            ps.DotImgs[i].transform.DOScale(0.9f,0.1f);
            ps.DotImgs[i].transform.DOScale(1.0f,0.5f).SetEase(Ease.OutElastic).SetDelay(0.1f);
        }

        if (i == 2)
        {
            toggleC *= -1;

            if (toggleC == -1)
            {
                helper.setBtnIcon(2,1);
            }
            else
            {
                helper.setBtnIcon(2,0);
            }

            ps.DotImgs[i].transform.DOScale(0.9f,0.1f);
            ps.DotImgs[i].transform.DOScale(1.0f,0.5f).SetEase(Ease.OutElastic).SetDelay(0.1f);
        }          

        // Runs for every button, so the markers keep matching the toggles after any press.
        if (toggleB == -1)
        {
            setSq(1,true);
        }
        else
        {
            setSq(1,false);
        }

            if (toggleC == -1)
            {
                setSq(2,true);
            }
            else
            {
                setSq(2, false);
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

        // The toggles come back from the same action fields written in ExecuteAction before the
        // icons and markers are redrawn from them.
        toggleB = act.intSp1;
        toggleC = act.intSp2;
        helper.setBtnIcon(1, toggleB == -1 ? 1 : 0);
        helper.setBtnIcon(2, toggleC == -1 ? 1 : 0);

        if (toggleB == -1)
        {
            setSq(1,true);
        }
        else
        {
            setSq(1,false);
        }

            if (toggleC == -1)
            {
                setSq(2,true);
            }
            else
            {
                setSq(2, false);
            }        
    }
  
   
    
  
}
