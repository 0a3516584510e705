using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ThreeNumScript : MonoBehaviour {
    // Each number stands above its button, 3 units apart.
    public const float SPAN = 3;

    public GameObject tp_num;
    List<ThreeNumNum> nums;

    public void Init() {
        nums = new List<ThreeNumNum>();
        for (int i = 0; i < 3; i++) {
            var go = Instantiate(tp_num, transform);
            go.SetActive(true);
            go.transform.localPosition = new Vector2((i - 1) * SPAN, 0);
            nums.Add(go.GetComponent<ThreeNumNum>());
        }
    }

    public void setNum(int ind, int num) {
        nums[ind].SetNumber(num);
    }

    public void shake(int ind) {
        var tr = nums[ind].txtm.transform;
        // A running shake is stopped first so that quick presses never leave the digit scaled.
        tr.DOKill();
        tr.localScale = Vector3.one;
        tr.DOShakeScale(0.3f, 0.4f);
    }

    /// <summary>
    /// The three digits shake one after another, left to right.
    /// </summary>
    public void dance() {
        for (int i = 0; i < nums.Count; i++) {
            var tr = nums[i].txtm.transform;
            tr.DOKill();
            tr.localScale = Vector3.one;
            tr.DOShakeScale(0.6f, 0.6f).SetDelay(i * 0.15f);
        }
    }
}
