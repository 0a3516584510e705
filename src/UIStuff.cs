/*
 * Holds the UI panels and HUD texts. Init hides the sub-panels and shuts the win cover. On each
 * level load, SetupGameSteps reads the level's saved stat to choose the best-score group and star
 * display, then UpdateGameSteps writes the step texts. The game-panel button handlers act only
 * while LevelManager.playerControl is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UIStuff : MonoBehaviour
{

	public GameObject UI;
	public CanvasGroup panel_game;

	public PanelLevelSel panel_levelSel;
	public PanelLogoScript panel_logo;
	public UIPanelBase panel_option;
	public PopupPanel popup;
    public PanelNote panel_note;

	public Image group_best;
	public Image group_star;
    public Text txt_best;
    public Text txt_star;
    public Text txt_curstep;

	public MulSp mul_star;

    public Button btn_undo;

	public LevelPass winningCover;
    public LevelAllComplete finalCover;



    public enum UI_PANEL
    {
        NONE = -1,
        LEVEL_SEL=0,
        OPTION=1,
        COMPLETE=2
    }
	[HideInInspector]
    public UI_PANEL curPanel = UI_PANEL.NONE;

	private int curActiveIndex = -1;

    private bool showingPause = false;

    /// <summary>
    /// Set by SetupGameSteps and read by UpdateGameSteps; the star target shows as ?? until its
    /// star has been earned.
    /// </summary>
    private bool hideStar = false;
    
    public void Init()
	{

		this.UI.SetActive(true);

		panel_levelSel.init_hide();
		panel_levelSel.onInit();
        
       
		panel_option.init_hide();
		panel_option.onInit();

        panel_note.init_hide();

       

		this.curActiveIndex=-1;


		this.winningCover.shut();

		this.popup.gameObject.SetActive(false);

	}




    public void hideBasic()
    {
        this.panel_game.DOFade(0,0.5f);
        // Turning off raycast blocking keeps the faded panel from catching clicks.
        this.panel_game.blocksRaycasts = false;
     
    }
    public void showBasic()
    {
        this.panel_game.DOFade(1,0.5f);
        this.panel_game.blocksRaycasts = true;
    }


    public void SetupGameSteps()
	{
		LevelBase lb=LevelManager.self.curLevelBase;

		LevelStat stat = Profile.profile.getLevelStat (lb.name);


       
		// set to none star
		mul_star.setSprite(1);
        hideStar = true;
		// Best steps show only for a completed level, padded to two digits, so a best of 7 shows
		// 07.
		if (stat != null && stat.completed)
		{
			group_best.gameObject.SetActive(true);
			txt_best.text = stat.best_steps.ToString("00");

			if (stat.star_got)
			{
                hideStar = false;
				mul_star.setSprite(0);
			}
		}
		else
		{
			group_best.gameObject.SetActive(false);
		}

		UpdateGameSteps();
	}


    public void UpdateGameSteps()
    {
        LevelBase lb = LevelManager.self.curLevelBase;

        // Caps steps_used at 99 on the level itself so the 00 format stays two digits; 120 becomes
        // 99.
        if (lb.steps_used > 99)
        {
            lb.steps_used = 99;
        }
              
     
        if (this.hideStar)
        {
            txt_star.text = ("??");
        }
        else
        {
            txt_star.text = (lb.steps_star.ToString("00"));

        }
        txt_curstep.text = (lb.steps_used.ToString("00"));
    }




	/// <summary>
	/// Hue is drawn from 0 to 200/360, saturation from 0.35 to 0.55 and brightness from 0.83 to
	/// 0.94, always opaque.
	/// </summary>
	public Color genRandomBgColor()
	{

		float piece = 200f / 360f;
		float gap = 1 - piece;

		HSBColor hsb = new HSBColor ();

        hsb.h = UnityEngine.Random.Range(0f, 1 - gap);

		if (hsb.h > piece)
		{
			hsb.h += gap;
		}

		hsb.s = 0.45f + UnityEngine.Random.Range(-0.1f, 0.1f);
		hsb.b = 0.87f + UnityEngine.Random.Range(-0.04f, 0.07f);

		hsb.a = 1;
		Color color = hsb.ToColor ();


		color.r *= 1.00f;
		color.b *= 1.00f;
		return color;
	}

    // main panel btns

	public void onBtn_game_restart()
	{
		if(!LevelManager.self.playerControl)
			return;
        LevelManager.self.doRestart();
	}
	public void onBtn_game_levelSel()
	{
		if(!LevelManager.self.playerControl)
			return;

		panel_levelSel.show();
	}
    public void onBtn_game_undo()
    {
        if (!LevelManager.self.playerControl)
            return;
        LevelManager.self.curLevelBase.Undo();
    }


	//level sel
    public void onBtn_levelSel_option()
    {
        panel_option.show();
    }
    public void onBtn_levelSel_return()
    {
        panel_levelSel.hide();
    }

    /// <summary>
    /// Not gated by playerControl, unlike the restart, level-select and undo buttons.
    /// </summary>
    public void onBtn_game_note()
    {
        this.panel_note.ShowNote(LevelManager.self.curLevelBase.name);
    }

    // option
    public void onBtn_option_return()
    {
        panel_option.hide();
    }

    
    public void showBtnRestartHint()
    {
    }



	public void onBtn_gotoWebsite()
	{
		Application.OpenURL ("http://studio.example/3uttons");
	}

}
