using UnityEngine;
using DG.Tweening;

public class PlanetScript : MonoBehaviour
{
    /// <summary>
    /// An arm turning about the centre: child 0 is the dot image, child 1 its ring.
    /// </summary>
    public GameObject tp_dot;
    public Transform tr_line;
    public float ringGap = 1f;

    [HideInInspector]
    public SpriteRenderer[] DotImgs;
    [HideInInspector]
    public float[] degrees;

    Transform[] arms;

    /// <summary>
    /// With useAutoRotate each dot turns by its autoRotateSpeed in degrees every frame, unless its
    /// autoRotatePaused is set.
    /// </summary>
    [HideInInspector]
    public bool useAutoRotate;
    [HideInInspector]
    public float[] autoRotateSpeed;
    [HideInInspector]
    public bool[] autoRotatePaused;

    /// <summary>
    /// Dot i runs on ring i+1, so ring radii are ringGap, 2 * ringGap and 3 * ringGap; all dots
    /// start at 0 degrees, on the line when it is at 0.
    /// </summary>
    public void init()
    {
        DotImgs = new SpriteRenderer[3];
        degrees = new float[3];
        arms = new Transform[3];
        autoRotatePaused = new bool[3];

        for (int i = 0; i < 3; i++)
        {
            var g = Instantiate(tp_dot, transform);
            g.SetActive(true);
            arms[i] = g.transform;
            float r = (i + 1) * ringGap;
            DotImgs[i] = g.transform.GetChild(0).GetComponent<SpriteRenderer>();
            DotImgs[i].transform.localPosition = new Vector2(0, r);
            g.transform.GetChild(1).localScale = Vector3.one * (r * 2);
        }
    }

    public void setLineDeg(float deg)
    {
        tr_line.localRotation = Quaternion.Euler(0, 0, deg);
    }

    /// <summary>
    /// The dot turns to deg forward (growing degrees) when dirFlag is set, backward otherwise, never
    /// more than one turn; a dot already there stays. Under auto rotation it is placed at once.
    /// </summary>
    public void RotateDot_Set(int ind, float deg, bool dirFlag)
    {
        float from = degrees[ind];
        degrees[ind] = Mathf.Repeat(deg, 360);

        arms[ind].DOKill();
        if (useAutoRotate)
        {
            arms[ind].localRotation = Quaternion.Euler(0, 0, degrees[ind]);
            return;
        }

        float turn = Mathf.Repeat(degrees[ind] - from, 360);
        if (!dirFlag && turn > 0)
            turn -= 360;

        arms[ind].localRotation = Quaternion.Euler(0, 0, from);
        arms[ind].DOLocalRotate(new Vector3(0, 0, from + turn), 0.3f, RotateMode.FastBeyond360);
    }

    /// <summary>
    /// True when deg is within range degrees of target, either way round the circle.
    /// </summary>
    public bool isNearDeg(float deg, float target, float range)
    {
        float diff = Mathf.Repeat(deg - target + 180, 360) - 180;
        return Mathf.Abs(diff) <= range;
    }

    void Update()
    {
        if (!useAutoRotate)
            return;

        for (int i = 0; i < 3; i++)
        {
            if (autoRotatePaused[i])
                continue;

            degrees[i] = Mathf.Repeat(degrees[i] + autoRotateSpeed[i], 360);
            arms[i].localRotation = Quaternion.Euler(0, 0, degrees[i]);
        }
    }

    /// <summary>
    /// The levels call this on every frame the dots stay in line, so only the first call acts: it
    /// stops the auto rotation, which keeps the dots in line from then on.
    /// </summary>
    public void Dance()
    {
        if (!useAutoRotate)
            return;
        useAutoRotate = false;

        for (int i = 0; i < 3; i++)
        {
            var t = DotImgs[i].transform;
            t.DOKill();
            t.DOScale(0.5f, 0.3f).SetDelay(0.3f + i * 0.1f);
            t.DOScale(1f, 1.5f).SetEase(Ease.OutElastic).SetDelay(0.6f + i * 0.1f);
        }
    }
}
