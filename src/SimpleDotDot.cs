/*
 * Shows one on/off item by switching between the two sprites in sps and pulsing its scale with
 * DOTween.
 */
using UnityEngine;
using DG.Tweening;

public class SimpleDotDot : MonoBehaviour
{
    public Sprite[] sps;
    public Sprite[] sps_sq;
    public SpriteRenderer sr_img;

    [HideInInspector]
    public bool value;

    public void SetState(bool value_, bool useAnimation = true,bool hint = false)
    {
        // An unchanged value is ignored unless hint forces the sprite and animation to play again.
        if (!hint && value_ == value ) return;

        value = value_;
        sr_img.sprite = sps[value_ ? 1 : 0];

        if (useAnimation)
        {
            // Killing running tweens first keeps an earlier pop or shrink from fighting the new
            // one.
            transform.DOKill();
            if (value_)
            {
                transform.DOScale(0.5f,0);
                transform.DOScale(1, 0.3f).SetEase(Ease.OutBounce);
            }
            else
            {
                transform.DOScale(1.5f, 0);
                transform.DOScale(0.5f, 0.1f).SetEase(Ease.InSine);
            }
        }else
        {
            // Zero-duration tweens snap the scale straight to the resting size: 1 for on and 0.5
            // for off.
            if (value_)
                transform.DOScale(1f, 0);
            else
                transform.DOScale(0.5f, 0);
        }

        
    }

    public void Dance()
    {
        // The item shrinks after 0.3 s, then springs back to full size from 0.6 s. It ends at
        // scale 1 even when the item is off.
        transform.DOScale(0.5f, 0.3f).SetDelay(0.3f);
        transform.DOScale(1, 1.5f).SetEase(Ease.OutElastic).SetDelay(0.3f+0.3f);

    }
    public void SetAsSquare()
    {
        // Only the sprite table changes. The square look appears on the next SetState call that
        // gets past its early return.
        sps[0] = sps_sq[0];
        sps[1] = sps_sq[1];
    }

}
