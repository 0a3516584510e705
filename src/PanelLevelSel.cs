using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One entry a level; each shows its saved state: 0 locked, 1 open, 2 completed, 3 with star.
/// </summary>
public class PanelLevelSel : UIPanelBase
{
    public Button tp_btn;
    public Transform grid;

    List<Button> list_btns = new List<Button>();

    public override void onInit()
    {
        var levels = LevelManager.self.levelObjects;
        for (int i = 0; i < levels.Count; i++)
        {
            int ind = i;
            var g = Instantiate(tp_btn.gameObject, grid);
            g.name = "level" + (i + 1);
            g.SetActive(true);
            g.GetComponentInChildren<Text>(true).text = (i + 1).ToString("00");
            var btn = g.GetComponent<Button>();
            btn.onClick.AddListener(() => onBtn_level(ind));
            list_btns.Add(btn);
        }
    }

    public override void show()
    {
        base.show();
        for (int i = 0; i < list_btns.Count; i++)
        {
            var stat = Profile.getCurProfile().getLevelStat(LevelManager.self.levelObjects[i].name);
            int state = canStart(i) ? 1 : 0;
            if (stat != null && stat.completed) state = stat.star_got ? 3 : 2;
            list_btns[i].GetComponent<MulSp>().setSprite(state);
        }
    }

    /// <summary>
    /// Completed levels and the first one not completed can be chosen, any level in debug.
    /// </summary>
    bool canStart(int ind)
    {
        if (LevelManager.self.debug_canStartAnyLevel) return true;
        for (int i = 0; i < ind; i++)
        {
            var stat = Profile.getCurProfile().getLevelStat(LevelManager.self.levelObjects[i].name);
            if (stat == null || !stat.completed)
            {
                stat = Profile.getCurProfile().getLevelStat(LevelManager.self.levelObjects[ind].name);
                return stat != null && stat.completed;
            }
        }
        return true;
    }

    public void onBtn_level(int ind)
    {
        if (!canStart(ind)) return;
        hide();
        LevelManager.self.curLevelBase.cleanUp();
        LevelManager.self.loadLevel(ind);
        LevelManager.self.curLevelBase.startLevel();
    }
}
