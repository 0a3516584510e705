using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on a level object and puts one of its icons on a play button.
/// </summary>
public class ButtonIconHelper : MonoBehaviour
{
    public List<Sprite> icons;

    public void setBtnIcon(int btn, int icon)
    {
        LevelManager.self.btns[btn].SetPattern(icons[icon]);
    }
}
