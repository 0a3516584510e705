using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BigNumScript : MonoBehaviour {
    public const float SPAN = 3;
    // A button's number rises with its value, NUM_RISE units at numMax.
    public const float NUM_RISE = 2;

    public GameObject tp_num;
    public TextMesh tm_big;
    // Its full height stands for bigMax; it shrinks as the goal is used up.
    public Transform tr_bar;

    List<TextMesh> nums;
    int bigMax, numMax;

    /// <summary>
    /// bigMax and numMax are the values that fill the goal bar and the numbers' rise.
    /// </summary>
    public void Init(int bigMax_, int numMax_) {
        bigMax = bigMax_;
        numMax = numMax_;
        nums = new List<TextMesh>();
        for (int i = 0; i < 3; i++) {
            var go = Instantiate(tp_num, transform);
            go.SetActive(true);
            go.transform.localPosition = new Vector2((i - 1) * SPAN, 0);
            nums.Add(go.GetComponent<TextMesh>());
        }
    }

    public void setNum(int ind, int num) {
        nums[ind].text = "" + num;
        var y = Mathf.Min(num, numMax) * NUM_RISE / numMax;
        nums[ind].transform.DOLocalMoveY(y, 0.2f);
    }

    /// <summary>
    /// Below zero the bar stays empty; only the text shows how far the goal was overshot.
    /// </summary>
    public void setBigNum(int num) {
        tm_big.text = "" + num;
        tr_bar.DOScaleY(Mathf.Max(0, (float)num / bigMax), 0.3f);
    }

    public void shake(int ind) {
        shakeTr(nums[ind].transform);
    }

    public void shakeBig() {
        shakeTr(tm_big.transform);
    }

    void shakeTr(Transform tr) {
        tr.DOKill(true);
        tr.localScale = Vector3.one;
        tr.DOShakeScale(0.3f, 0.4f);
    }
}
