using UnityEngine;
using DG.Tweening;

/// <summary>
/// One unit of the dye ring: its white dot shows the colour wanted, its black dot the colour it has.
/// </summary>
public class DyeDotUnit : MonoBehaviour
{
    public MulSp mul_white;
    public MulSp mul_black;
    public SpriteRenderer sr_sel;

    public void setSel(bool value, bool useAnimation)
    {
        sr_sel.enabled = value;
        transform.DOKill();
        if (useAnimation && value)
        {
            transform.DOScale(1.3f, 0);
            transform.DOScale(1, 0.3f).SetEase(Ease.OutBounce);
        }
        else
        {
            transform.DOScale(1, 0);
        }
    }
}
