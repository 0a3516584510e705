using UnityEngine;
using DG.Tweening;

/// <summary>
/// The mirror row with letters: value -1 is the empty slot and shows sprite 0, letter n shows
/// sprite n+1. Letters pass the mirror as they are, so a mirror only swaps them.
/// </summary>
public class ThankYouScript : MirrorScript
{
    protected override int mirrored(int value)
    {
        return value;
    }

    public override void SetValue(int ind, int value)
    {
        list_stat[ind] = value;
        list_icon[ind].setSprite(value + 1);
    }

    /// <summary>
    /// The letters hop one after another from left to right.
    /// </summary>
    public void Dance()
    {
        for (int i = 0; i < list_icon.Count; i++)
        {
            var t = list_icon[i].transform;
            t.DOScale(1.4f, 0.2f).SetDelay(0.3f + i * 0.1f);
            t.DOScale(1, 1f).SetEase(Ease.OutElastic).SetDelay(0.5f + i * 0.1f);
        }
    }
}
