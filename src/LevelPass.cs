/*
 * Shows the win cover. doLevelPass activates it, sets the two-digit level number and the star, and
 * starts a coroutine that fades the panel in after 1.2 s and accepts Continue 0.6 s later.
 * Continue shuts the cover and moves the camera back to y = 0, then either opens the final cover
 * or loads the next level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The cover after a win, with level number and star; Continue works once it has shown.
/// </summary>
public class LevelPass : MonoBehaviour
{
    public CanvasGroup canGroup;
    public Text txt_level;
    public GameObject go_star;

    bool ready_continue = false;
    bool star;
    bool isLast;

    public void shut()
    {
        ready_continue = false;
        gameObject.SetActive(false);
    }

    public void doLevelPass(int levelInd, bool star_, bool isLast_)
    {
        star = star_;
        isLast = isLast_;
        gameObject.SetActive(true);
        // Level index 4 shows as 05.
        txt_level.text = (levelInd + 1).ToString("00");
        go_star.SetActive(star);
        StartCoroutine(Process_Pass());
    }

    IEnumerator Process_Pass()
    {
        canGroup.alpha = 0;
        ready_continue = false;
        yield return new WaitForSeconds(1.2f);
        canGroup.DOFade(1, 0.4f);
        yield return new WaitForSeconds(0.6f);
        ready_continue = true;
    }

    public void OnClk_Continue()
    {
        // Clicks before the fade ends are ignored.
        if (!ready_continue) return;
        shut();
        Camera.main.transform.DOMoveY(0, 0.5f);
        if (isLast)
        {
            LevelManager.self.uiStuff.finalCover.doLevelPass(star);
        }
        else
        {
            LevelManager.self.CleanCurLevelAndLoadNext();
            LevelManager.self.onWinningComplete();
        }
    }
}
