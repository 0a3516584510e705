using System.Collections;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// The logo at start: fades in, stays, and is gone by 5 s, inside the start sequence's 5.5 s.
/// </summary>
public class PanelLogoScript : MonoBehaviour
{
    public CanvasGroup canGroup;

    public void DoStart()
    {
        StartCoroutine(Process_Logo());
    }

    IEnumerator Process_Logo()
    {
        canGroup.alpha = 0;
        canGroup.DOFade(1, 1f);
        yield return new WaitForSeconds(3.5f);
        canGroup.DOFade(0, 1f);
        yield return new WaitForSeconds(1.5f);
        gameObject.SetActive(false);
    }
}
