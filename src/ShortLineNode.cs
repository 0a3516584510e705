using UnityEngine;
using DG.Tweening;

/// <summary>
/// A node on the ShortLine board; toUp is the way MoveAll_Go tries first.
/// </summary>
public class ShortLineNode : MonoBehaviour
{
    public Inctor2 pos;
    public bool toUp = true;

    public void flip()
    {
        toUp = !toUp;
        transform.DOScaleY(toUp ? 1 : -1, 0.2f);
    }
}
