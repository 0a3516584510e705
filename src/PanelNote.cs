using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The note of a level; a level with a saved stat also shows its answer.
/// </summary>
public class PanelNote : UIPanelBase
{
    public Text txt_title;
    public PanelAnswer panel_answer;

    public void ShowNote(string levelName)
    {
        show();
        txt_title.text = levelName;
        var level = LevelManager.self.levelObjects.Find(l => l.name == levelName);
        var stat = Profile.getCurProfile().getLevelStat(levelName);
        panel_answer.gameObject.SetActive(stat != null);
        if (stat != null)
            panel_answer.ShowAnswer(level);
    }

    public void onBtn_return()
    {
        hide();
    }
}
