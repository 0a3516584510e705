using UnityEngine;

/// <summary>
/// A target cell on the ShortLine board; lit while a node stands on it.
/// </summary>
public class ShortLineDot : MonoBehaviour
{
    public Inctor2 pos;
    public Sprite[] sps;

    public void SetAsLit(bool value)
    {
        GetComponent<SpriteRenderer>().sprite = sps[value ? 1 : 0];
    }
}
