/*
 * Builds a row of SimpleDotDot items from a template and passes index-based state changes and a
 * celebration animation on to them; IsAllUp reports whether every item is on.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleDot : MonoBehaviour
{
    public GameObject tp_dot;

    public List<SimpleDotDot> dots;

    public void setUp(int count)
    {
        dots = new List<SimpleDotDot>();
        // Items are spaced around index num. For count 3 the x positions are -3, 0 and 3, and for
        // count 4 they are -6, -3, 0 and 3. Five items use the narrower span of 1.6.
        int num = Mathf.FloorToInt(count * 0.5f);
        float span = 3;

        if (count == 5)
            span = 1.6f;

        for (int i = 0; i < count; i++)
        {
            var g = Instantiate(tp_dot);
            g.transform.SetParent(this.transform);
            float dx = (i - num) * span;
            g.transform.position = new Vector2(dx, 1);
            var dot = g.GetComponent<SimpleDotDot>();
            // hint is true, so the off state is applied and the item snaps to the off scale even
            // though value already starts false.
            dot.SetState(false,false,true);
            dots.Add(dot);
        }
        tp_dot.gameObject.SetActive(false);
    }

    public void FlipDot(int ind)
    {
        dots[ind].SetState(!dots[ind].value,true);
    }
    public void SetDot(int ind,bool value)
    {
        dots[ind].SetState(value, true);
    }
    /// <summary>
    /// Passing hint replays the animation even when the dot already holds value.
    /// </summary>
    public void SetDotWithHint(int ind, bool value = true)
    {
        dots[ind].SetState(value, true,true);
    }

    public void SetSquare(int ind)
    {
        dots[ind].SetAsSquare();
    }

    public void Dance()
    {
        for (int i = 0; i < dots.Count; i++)
        {
            dots[i].Dance();
        }
    }

    /// <summary>
    /// An empty list returns true.
    /// </summary>
    public bool IsAllUp()
    {
        for (int i = 0; i < dots.Count; i++)
        {
            if (!dots[i].value) return false;
        }
        return true;
    }

    public SimpleDotDot getDot(int ind) 
    {
        return dots[ind];
    }
}
