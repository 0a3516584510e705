/*
 * A pressable button sprite. Pointer down and up are forwarded to the current level with index
 * while LevelManager.playerControl is set, and the pressed state swaps the background sprite and
 * lowers the pattern. The remaining methods animate its pattern, square marker and scale with
 * DOTween.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// One of the three play buttons; index is the index passed to the level.
/// </summary>
public class TButton : MonoBehaviour
{
    private bool  isPressed;
    /// <summary>
    /// The pattern sits 0.18 up when released and 0.1 down when pressed, a drop of 0.28 units.
    /// </summary>
    private Vector2 patternPosA = new Vector2(0, 0.18f);
    private Vector2 patternPosB = new Vector2(0, -0.1f);

    public int index;
    public List<Sprite> bg_sps;

    public SpriteRenderer sr_bg;
    public SpriteRenderer sr_pattern;
    public SpriteRenderer sr_sq;


    void Start()
    {
        this.sr_pattern.transform.localPosition = patternPosA;
    }
    public void RenderStatus()
    {
        if (this.isPressed)
        {
            this.sr_bg.sprite = this.bg_sps[1];
            this.sr_pattern.transform.localPosition = patternPosB;
        }
        else
        {
            this.sr_bg.sprite = this.bg_sps[0];
            this.sr_pattern.transform.localPosition = patternPosA;
        }
    }
    public void SetPattern(Sprite sprite)
    {
        if (sprite == null)
        {
            this.sr_pattern.enabled = false;
        }
        else
        {
            // Fades in only when the pattern was hidden; swapping the sprite on a visible pattern
            // is instant.
            if (!this.sr_pattern.enabled)
            {

                this.sr_pattern.enabled = true;
                this.sr_pattern.sprite = sprite;
                this.sr_pattern.color = new Color(1, 1, 1, 0);
                this.sr_pattern.DOFade(1, 2f);
            }
            else
            {
                this.sr_pattern.enabled = true;
                this.sr_pattern.sprite = sprite;
            }

        }
    }

    public void SetSq(bool value)
    {

        if (value)
        {
            this.sr_sq.enabled = true;
            // Killing running tweens first keeps an unfinished fade-out from overriding the reset
            // to white.
            this.sr_sq.DOKill();
            this.sr_sq.color = Color.white;
        }
        else
        {
            this.sr_sq.DOKill();
            this.sr_sq.DOFade(0f, 0.5f);
        }
    }

    public void Celebrate(float delay=0)
    {
        // The shrink to 0.5 ends exactly when the elastic grow starts. With a delay of 0.2, the
        // shrink runs from 1.0 to 1.3 s and the grow from 1.3 to 2.8 s.
        this.transform.DOScale(0.5f, 0.3f).SetDelay(0.8f+delay);
        this.transform.DOScale(1f, 1.5f).SetDelay(1.1f + delay).SetEase(Ease.OutElastic); ;
    }

    public void JumpALittle()
    {
        this.transform.DOScale(1.1f, 0.1f);
        this.transform.DOScale(1, 0.1f).SetDelay(0.1f);
    }

	public void OnMouseDown()
	{
		if(!LevelManager.self.playerControl)
			return;
        SoundLib.self.playButton();
        LevelManager.self.curLevelBase.onButtonDown(this.index);
		this.isPressed=true;
		this.RenderStatus();
	}
	public void OnMouseUp()
	{
		// The pressed look is cleared even without control, so a button held when control is lost
		// does not stay down.
		if(LevelManager.self.playerControl)
			LevelManager.self.curLevelBase.onButtonUp(this.index);
		this.isPressed=false;
		this.RenderStatus();
	}
}
