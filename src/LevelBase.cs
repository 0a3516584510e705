using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Base of every level: the three button lights, steps with undo, and the dynamic content made
/// afresh from tp_dynamicContent on each prepareLevel.
/// </summary>
public class LevelBase : MonoBehaviour
{
    public GameObject tp_dynamicContent;
    [HideInInspector]
    public GameObject dynamicContent;

    public int steps_star;
    public string cur_solution;
    public Sprite levelGroupIcon;
    public bool beta;

    [HideInInspector]
    public int steps_used;
    [HideInInspector]
    public bool levelCompleted;
    [HideInInspector]
    public bool[] btnDown = new bool[3];

    [HideInInspector]
    public bool[] lights = new bool[3];
    List<AtmicAction> actions = new List<AtmicAction>();

    /// <summary>
    /// Runs behind the cover: resets steps and lights state and clones the content template.
    /// </summary>
    public virtual void prepareLevel()
    {
        levelCompleted = false;
        steps_used = 0;
        actions.Clear();
        btnDown = new bool[3];

        if (tp_dynamicContent != null)
        {
            dynamicContent = Instantiate(tp_dynamicContent, transform);
            dynamicContent.SetActive(true);
        }
        setBG(LevelManager.self.uiStuff.genRandomBgColor(), 1f);
    }

    public virtual void startLevel()
    {
    }

    /// <summary>
    /// Removes the content clone and leaves the buttons blank for the next level.
    /// </summary>
    public virtual void cleanUp()
    {
        if (dynamicContent != null)
            Destroy(dynamicContent);
        dynamicContent = null;
        for (int i = 0; i < 3; i++)
        {
            LevelManager.self.btns[i].SetPattern(null);
            LevelManager.self.btns[i].SetSq(false);
        }
        gameObject.SetActive(false);
    }

    public virtual void onButtonDown(int btnInd)
    {
        btnDown[btnInd] = true;
    }

    public virtual void onButtonUp(int btnInd)
    {
        btnDown[btnInd] = false;
    }

    public void setOn(int btnInd)
    {
        if (!lights[btnInd])
            LevelManager.self.btns[btnInd].JumpALittle();
        lights[btnInd] = true;
        showLight(btnInd);
    }

    public void setOff(int btnInd)
    {
        lights[btnInd] = false;
        showLight(btnInd);
    }

    public void flip(int btnInd)
    {
        if (lights[btnInd]) setOff(btnInd);
        else setOn(btnInd);
    }

    public void setOnAll()
    {
        for (int i = 0; i < 3; i++) setOn(i);
    }

    public void setOffAll()
    {
        for (int i = 0; i < 3; i++) setOff(i);
    }

    void showLight(int btnInd)
    {
        LevelManager.self.btns[btnInd].sr_bg.color = lights[btnInd] ? Color.white : new Color(1, 1, 1, 0.4f);
    }

    public void setSq(int btnInd, bool value)
    {
        LevelManager.self.btns[btnInd].SetSq(value);
    }

    public void setBG(Color color, float time)
    {
        Camera.main.DOColor(color, time);
    }

    public void showRestartHint()
    {
        LevelManager.self.uiStuff.showBtnRestartHint();
    }

    public void checkLevelComplete()
    {
        if (lights[0] && lights[1] && lights[2])
            SetLevelComplete();
    }

    /// <summary>
    /// Marks the level done once, lights all three buttons and hands over to the win flow.
    /// </summary>
    public void SetLevelComplete()
    {
        if (levelCompleted) return;
        levelCompleted = true;
        setOnAll();
        for (int i = 0; i < 3; i++)
            LevelManager.self.btns[i].Celebrate(i * 0.1f);
        LevelManager.self.levelComplete();
    }

    public void JustCompleteLevel()
    {
        SetLevelComplete();
    }

    /// <summary>
    /// The step counts before the action runs, so a winning press is in the saved steps.
    /// </summary>
    public void PushAction(AtmicAction act)
    {
        actions.Add(act);
        steps_used++;
        LevelManager.self.uiStuff.UpdateGameSteps();
        ExecuteAction(act);
    }

    public void Undo()
    {
        if (actions.Count == 0) return;
        var act = actions[actions.Count - 1];
        actions.RemoveAt(actions.Count - 1);
        UnexecuteAction(act);
        steps_used--;
        LevelManager.self.uiStuff.UpdateGameSteps();
    }

    protected virtual void ExecuteAction(AtmicAction act)
    {
    }

    protected virtual void UnexecuteAction(AtmicAction act)
    {
    }

    public virtual void AutoSolveReset()
    {
    }

    public virtual void AutoSolveInput(int btnInd)
    {
    }

    public virtual bool AutoSolveCheck()
    {
        return false;
    }

    /// <summary>
    /// Tries every press sequence, shortest first, from AutoSolveReset; gives the first one that
    /// passes AutoSolveCheck, or null when none up to maxSteps does.
    /// </summary>
    public string AutoSolve(int maxSteps)
    {
        for (int len = 1; len <= maxSteps; len++)
        {
            int[] seq = new int[len];
            while (true)
            {
                AutoSolveReset();
                for (int i = 0; i < len; i++) AutoSolveInput(seq[i]);
                if (AutoSolveCheck()) return string.Concat(seq);

                int k = len - 1;
                while (k >= 0 && seq[k] == 2) seq[k--] = 0;
                if (k < 0) break;
                seq[k]++;
            }
        }
        return null;
    }
}
