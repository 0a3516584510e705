using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A ring of twelve units. A move dyes the black dot under the cursor with the type pressed and
/// steps the cursor on clockwise, from the last unit back to unit 0. Pressing another type than the
/// last one is a switch: switches are limited, and each one used shows its type on a hint unit.
/// The level is done when every black dot has the colour of the white dot beside it.
/// </summary>
public class DyeDotScript : MonoBehaviour
{
    public const int COUNT = 12;
    public const float RADIUS = 2.4f;

    public GameObject tp_unit;
    public GameObject tp_hint;

    public List<DyeDotUnit> list_ringUnits;
    List<MulSp> list_hints;

    [HideInInspector]
    public int cursor;
    // -1 until the first switch.
    [HideInInspector]
    public int switch_lastType = -1;
    [HideInInspector]
    public int switch_used;

    int totalSwitch;
    int[] whites;
    int[] blacks;
    int[] hints;

    public void init_ring()
    {
        list_ringUnits = new List<DyeDotUnit>();
        for (int i = 0; i < COUNT; i++)
        {
            var g = Instantiate(tp_unit, transform);
            g.SetActive(true);
            // Unit 0 sits at the top.
            g.transform.localPosition = Quaternion.Euler(0, 0, -i * 360f / COUNT) * new Vector3(0, RADIUS);
            list_ringUnits.Add(g.GetComponent<DyeDotUnit>());
        }
    }

    /// <summary>
    /// One hint unit per switch, in a row under the ring; sprite 0 is a switch not used yet.
    /// </summary>
    public void init_hints(int count)
    {
        list_hints = new List<MulSp>();
        hints = new int[count];
        for (int i = 0; i < count; i++)
        {
            var g = Instantiate(tp_hint, transform);
            g.SetActive(true);
            g.transform.localPosition = new Vector2((i - (count - 1) * 0.5f) * 0.7f, -RADIUS - 1.2f);
            list_hints.Add(g.GetComponent<MulSp>());
            hints[i] = -1;
        }
        SetHintUnits(hints);
    }

    public void setTotalSwitch(int count)
    {
        totalSwitch = count;
    }

    public void init_setup(int[] blacks_, int[] whites_)
    {
        set_setup(whites_, blacks_);
    }

    /// <summary>
    /// Whites first, the order getDotValue gives them out.
    /// </summary>
    public void set_setup(int[] whites_, int[] blacks_)
    {
        whites = (int[])whites_.Clone();
        blacks = (int[])blacks_.Clone();
        for (int i = 0; i < COUNT; i++)
        {
            list_ringUnits[i].mul_white.setSprite(whites[i]);
            list_ringUnits[i].mul_black.setSprite(blacks[i]);
        }
    }

    public void getDotValue(out int[] whites_, out int[] blacks_)
    {
        whites_ = (int[])whites.Clone();
        blacks_ = (int[])blacks.Clone();
    }

    public int[] GetHintUnits()
    {
        return (int[])hints.Clone();
    }

    public void SetHintUnits(int[] hints_)
    {
        hints = (int[])hints_.Clone();
        for (int i = 0; i < hints.Length; i++)
        {
            list_hints[i].setSprite(hints[i] + 1);
        }
    }

    /// <summary>
    /// A switch with none left is refused: nothing changes and the cursor unit shakes.
    /// </summary>
    public void move(int type)
    {
        if (type != switch_lastType)
        {
            if (switch_used >= totalSwitch)
            {
                var tr = list_ringUnits[cursor].transform;
                tr.DOKill();
                tr.localScale = Vector3.one;
                tr.DOShakeScale(0.3f, 0.4f, 10, 90);
                SoundLib.self.playSwitchNeg();
                return;
            }
            hints[switch_used] = type;
            list_hints[switch_used].setSprite(type + 1);
            list_hints[switch_used].transform.DOScale(1.5f, 0);
            list_hints[switch_used].transform.DOScale(1, 0.3f).SetEase(Ease.OutBounce);
            switch_used++;
            switch_lastType = type;
            SoundLib.self.playSwitchSound();
        }

        blacks[cursor] = type;
        var unit = list_ringUnits[cursor];
        unit.mul_black.setSprite(type);
        unit.mul_black.transform.DOScale(0.5f, 0);
        unit.mul_black.transform.DOScale(1, 0.3f).SetEase(Ease.OutBounce);
        unit.setSel(false, true);

        cursor++;
        if (cursor >= COUNT) cursor -= COUNT;
        list_ringUnits[cursor].setSel(true, true);
    }

    public bool checkValues()
    {
        for (int i = 0; i < COUNT; i++)
        {
            if (whites[i] != blacks[i]) return false;
        }
        return true;
    }
}
