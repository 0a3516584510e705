using System.Collections;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Rounds of rock, paper, scissors: a hand is shown, the player answers with one, and after a
/// short gap the next hand comes.
/// </summary>
public class RPSScript : MonoBehaviour
{
    /// <summary>
    /// The shown hand; its sprite k pictures hand k % 3, so six sprites draw each hand two ways.
    /// </summary>
    public MulSp mul_shown;
    /// <summary>
    /// The player's last answer, one sprite per hand, tinted by how it did.
    /// </summary>
    public MulSp mul_player;

    /// <summary>
    /// How many of mul_shown's sprites the shown hand is drawn from.
    /// </summary>
    [HideInInspector]
    public int iconNum = 3;
    [HideInInspector]
    public bool readyForAnswer;
    [HideInInspector]
    public RPSHand shownHand;

    public const float ROUND_GAP = 0.5f;

    /// <summary>
    /// The first hand comes after the round gap, so an iconNum set right after this call is used.
    /// </summary>
    public void initSystem()
    {
        readyForAnswer = false;
        mul_player.gameObject.SetActive(false);
        StopAllCoroutines();
        StartCoroutine(nextRound());
    }

    IEnumerator nextRound()
    {
        yield return new WaitForSeconds(ROUND_GAP);
        int icon = Random.Range(0, iconNum);
        shownHand = (RPSHand)(icon % 3);
        mul_shown.setSprite(icon);
        mul_shown.transform.DOScale(0.5f, 0);
        mul_shown.transform.DOScale(1, 0.3f).SetEase(Ease.OutBounce);
        readyForAnswer = true;
    }

    /// <summary>
    /// Plays hand (an RPSHand as int) against the shown one. True only for a win: a draw is no win.
    /// </summary>
    public bool playerAnswer(int hand)
    {
        readyForAnswer = false;
        var res = judge((RPSHand)hand, shownHand);

        mul_player.gameObject.SetActive(true);
        mul_player.setSprite(hand);
        mul_player.GetComponent<SpriteRenderer>().color = res == RPSResult.Win ? new Color(0.4f, 1, 0.4f) : (res == RPSResult.Lose ? new Color(1, 0.4f, 0.4f) : new Color(0.6f, 0.6f, 0.6f));
        mul_player.transform.localPosition = new Vector2(0, -3);
        mul_player.transform.DOLocalMove(new Vector2(0, -1.5f), 0.2f);

        StartCoroutine(nextRound());
        return res == RPSResult.Win;
    }

    /// <summary>
    /// Each hand beats the one before it in R, P, S, wrapping: P beats R, S beats P, R beats S.
    /// </summary>
    RPSResult judge(RPSHand a, RPSHand b)
    {
        if (a == b) return RPSResult.Draw;
        return ((int)a - (int)b + 3) % 3 == 1 ? RPSResult.Win : RPSResult.Lose;
    }

    /// <summary>
    /// No more rounds; answers are refused from now on.
    /// </summary>
    public void stopAll()
    {
        StopAllCoroutines();
        readyForAnswer = false;
    }
}
