using UnityEngine;
using DG.Tweening;

/// <summary>
/// A dot of a tower; type picks its sprite and the tower it belongs to.
/// </summary>
public class DotTowerDot : MonoBehaviour
{
    public MulSp mul_type;
    public SpriteRenderer sr_sel;

    [HideInInspector]
    public int type;

    public void setSel(bool value)
    {
        sr_sel.enabled = value;
        transform.DOScale(value ? 1.25f : 1f, 0.1f);
    }
}
