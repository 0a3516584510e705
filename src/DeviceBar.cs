using UnityEngine;
using DG.Tweening;

/// <summary>
/// One bar of DeviceScript. value runs 0 to 100 for an empty to a full bar; levels may push it
/// past either end, the fill just shows it.
/// </summary>
public class DeviceBar : MonoBehaviour
{
    public SpriteRenderer sr_fill;

    [HideInInspector]
    public float value;

    [HideInInspector]
    public bool autoMoving;
    /// <summary>
    /// Runs each time an auto move lands; the bar never clears it.
    /// </summary>
    public System.Action autoCallback;

    [HideInInspector]
    public bool cycling;

    /// <summary>
    /// Seconds of one cycle, empty to full and back.
    /// </summary>
    public const float CYCLE_TIME = 2f;

    float autoFrom, autoTarget, autoTime, autoPassed;
    float cyclePassed;

    /// <summary>
    /// The fill grows up from the bar's foot: its height is value / 100.
    /// </summary>
    public void renderValue()
    {
        sr_fill.transform.localScale = new Vector3(1, value / 100f, 1);
    }

    /// <summary>
    /// Slides value evenly to target over time seconds and lands exactly on it, so levels can
    /// test it with ==. A time of 0 lands on the next frame.
    /// </summary>
    public void setAutoMoving(float target, float time)
    {
        autoFrom = value;
        autoTarget = target;
        autoTime = time;
        autoPassed = 0;
        autoMoving = true;
    }

    /// <summary>
    /// value swings evenly from 0 up to 100 and back until stopCycling; it starts at 0.
    /// </summary>
    public void startCycling()
    {
        cycling = true;
        cyclePassed = 0;
    }

    /// <summary>
    /// Leaves value where the swing was.
    /// </summary>
    public void stopCycling()
    {
        cycling = false;
    }

    void Update()
    {
        if (cycling)
        {
            cyclePassed += Time.deltaTime;
            value = 100 - Mathf.Abs(Mathf.Repeat(cyclePassed, CYCLE_TIME) * 200 / CYCLE_TIME - 100);
            renderValue();
        }
        if (autoMoving)
        {
            autoPassed += Time.deltaTime;
            if (autoPassed >= autoTime)
            {
                value = autoTarget;
                autoMoving = false;
            }
            else
            {
                value = autoFrom + (autoTarget - autoFrom) * autoPassed / autoTime;
            }
            renderValue();
            // The callback may start the next move at once.
            if (!autoMoving && autoCallback != null) autoCallback();
        }
    }

    /// <summary>
    /// A jolt of a few degrees; called every frame it keeps the bar trembling.
    /// </summary>
    public void shake()
    {
        transform.DOKill();
        transform.localRotation = Quaternion.Euler(0, 0, Random.Range(-4f, 4f));
        transform.DOLocalRotate(Vector3.zero, 0.1f);
    }

    public void shakeScale()
    {
        transform.DOKill();
        transform.localScale = Vector3.one;
        transform.DOShakeScale(0.3f, 0.4f, 10, 90);
    }
}
