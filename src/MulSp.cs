using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds several sprites and shows one at a time on the SpriteRenderer or UI Image beside it.
/// </summary>
public class MulSp : MonoBehaviour
{
    public List<Sprite> sps;

    [HideInInspector]
    public int curInd = -1;

    public void setSprite(int ind)
    {
        curInd = ind;
        var sr = GetComponent<SpriteRenderer>();
        if (sr != null) sr.sprite = sps[ind];
        var img = GetComponent<Image>();
        if (img != null) img.sprite = sps[ind];
    }
}
