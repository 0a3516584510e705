/*
 * Lays out a row of DeviceBar copies made from the tp_bar template and plays a staggered
 * squash-and-bounce over them. initBars must run before Dance, since Dance walks list_bar.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DeviceScript : MonoBehaviour
{
    public DeviceBar tp_bar;

    [HideInInspector]
    public List<DeviceBar> list_bar;

    public const float SPAN = 2f;

    /// <summary>
    /// Bars stand side by side centred on x = 0, all empty and idle.
    /// </summary>
    public void initBars(int count)
    {
        list_bar = new List<DeviceBar>();
        for (int i = 0; i < count; i++)
        {
            var g = Instantiate(tp_bar.gameObject, transform);
            g.SetActive(true);
            // With count 3 the offsets are -1, 0 and 1 times SPAN, giving x = -2, 0 and 2.
            g.transform.localPosition = new Vector2((i - (count - 1) * 0.5f) * SPAN, 0);
            var bar = g.GetComponent<DeviceBar>();
            bar.value = 0;
            bar.renderValue();
            list_bar.Add(bar);
        }
    }

    public void Dance()
    {
        for (int i = 0; i < list_bar.Count; i++)
        {
            var t = list_bar[i].transform;
            // Each bar shrinks after 0.3 s plus 0.1 s per index, then springs back from 0.6 s, so
            // the bars ripple left to right.
            t.DOScale(0.5f, 0.3f).SetDelay(0.3f + i * 0.1f);
            t.DOScale(1, 1.5f).SetEase(Ease.OutElastic).SetDelay(0.6f + i * 0.1f);
        }
    }
}
