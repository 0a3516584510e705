/*
 * Central scene controller, reached through the static self set in Awake. Awake gathers the
 * LevelBase children as the ordered level list, loads the save and loads the first level not yet
 * completed. It then either starts at once or runs the logo intro, which ends by starting the
 * level and enabling playerControl. loadLevel only prepares a level, so callers clean up the
 * previous one first and call startLevel after it. levelComplete locks input, records progress and
 * hands off to the win cover.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class LevelManager : MonoBehaviour
{


    /// <summary>
    /// Rest positions of the first three buttons, captured once by RegBtnPos. HideDownBtns and
    /// MoveUpBtns offset from these, so RegBtnPos must run before either.
    /// </summary>
    private Vector2[] btnPos=new Vector2[3];

	public static LevelManager self;
	public List<TButton> btns;
	public SpriteRenderer sr_bg_aboveDynObj;
	public UIStuff uiStuff;
	public List<LevelBase> levelObjects;

    [HideInInspector]
    public LevelBase curLevelBase;
    

	[HideInInspector]
    public bool playerControl=false;

    [HideInInspector]
    public int curLevelInd;

    public bool paused;

    // debug helpers
    public bool debugMode;
    public bool debug_canStartAnyLevel = true;
    public bool debug_forceNewProfile;
    public bool debug_directTestEnabled;
    public int debug_directTestInd = -1;
    public LevelBase debug_directTestLevel;


    public bool debug_usePVCover = false;
    public bool debug_skipLogo = false;


    int[] winFlashA = { 4, 0, 0, 1 };
    int[] winFlashB = { 1, 4, 0, 0 };
    int[] winFlashC = { 0, 1, 4, 0 };


    public TaptapScript taptap;
    public PanelTaptap panel_lock;
    [Space]
    public bool useTaptap = false;
   
    void Awake()
    {
        MonoBehaviour.print("Starting Point");


        if (!debugMode)
        {
            debug_forceNewProfile = false;
            debug_directTestEnabled = false;
            debug_canStartAnyLevel = false;
            debug_usePVCover = false;
            debug_skipLogo = false;
        }


        Input.multiTouchEnabled = true;
        Application.targetFrameRate = 60;
        self=this;
        levelObjects=new List<LevelBase>();

        // Child order fixes level indices. Every child with a LevelBase is deactivated, but beta
        // levels join the list only in debugMode, so outside it they can never be loaded.
        for(var i=0;i<this.transform.childCount;i++)
        {
           var lb=this.transform.GetChild(i).GetComponent<LevelBase>();
            if(lb!=null)
            {
                if (lb.beta)
                {
                    if (debugMode)
                        levelObjects.Add(lb);
                }
                else
                {
                    levelObjects.Add(lb);
                }
                
                this.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        // init must come before tryLoadSave, which fills the static profile. Forcing a new profile
        // skips loading and keeps the fresh one that init built.
        Profile.init();
        if (debug_forceNewProfile)
        {
            Profile.firstTimeFirstLevel = true;
        }
        else
        {
            Profile.tryLoadSave();
        }
        
        uiStuff.Init();

        if (debug_directTestEnabled)
        {
            // A non-negative index takes precedence over the direct level reference.
            if (debug_directTestInd >= 0)
            {
                this.loadLevel(this.debug_directTestInd);
            }
            else
            {
                if (this.debug_directTestLevel != null)
                {
                    this.loadLevel(this.debug_directTestLevel);
                }
                else
                {
                    this.loadLevel(0);
                }
                
            }
        }
        else
        {
            // Resume at the first level without a completed stat: with A and B completed and C
            // not, index 2 loads. If every level is completed, index 0 is used.
            int determinedLevel = 0;
            for (int i = 0; i < this.levelObjects.Count; i++)
            {
                LevelStat stat = Profile.getCurProfile().getLevelStat(this.levelObjects[i].name);
                if (stat == null)
                {
                    determinedLevel = i;
                    break;
                }
                else
                {
                    if (!stat.completed)
                    {
                        determinedLevel = i;
                        break;
                    }
                }
            }

            this.loadLevel(determinedLevel);
        }
        
        panel_lock.gameObject.SetActive(true);
        RegBtnPos();
        // Debug shortcut: hides the cover and lock and starts the level immediately, skipping the
        // intro and the license check.
        if (debug_skipLogo)
        {
            uiStuff.panel_logo.gameObject.SetActive(false);
            sr_bg_aboveDynObj.gameObject.SetActive(false);

            panel_lock.gameObject.SetActive(false);
            curLevelBase.startLevel();
            playerControl = true;
            return;
        }


        

        


        // When useTaptap is on and the license is not yet confirmed, the intro waits for
        // OnTaptap(1) to call StartGame, with panel_lock left visible.
        if (taptap.LisenceOK == 1 || !useTaptap)
        {
            StartCoroutine(process_formalStart());
        }
    }


    public void StartGame()
    {
        StartCoroutine(process_formalStart());
    }

    /// <summary>
    /// Intro timeline: at 5.5 s the cover starts a 2 s fade, at 7 s the buttons rise, at 7.5 s the
    /// game panel fades in, the level starts and input is enabled, and at 9.5 s the cover is
    /// deactivated.
    /// </summary>
    IEnumerator process_formalStart()
    {
        panel_lock.gameObject.SetActive(false);
        uiStuff.panel_game.DOFade(0, 0);
        sr_bg_aboveDynObj.gameObject.SetActive(true);
        HideDownBtns();
        uiStuff.panel_logo.gameObject.SetActive(true);
        uiStuff.panel_logo.DoStart();

        yield return new WaitForSeconds(1f);

         yield return new WaitForSeconds(4.5f);
            sr_bg_aboveDynObj.DOFade(0, 2f);

            yield return new WaitForSeconds(1.5f);


            MoveUpBtns();
            yield return new WaitForSeconds(0.5f);
            uiStuff.panel_game.DOFade(1, 2f);

            curLevelBase.startLevel();
            playerControl = true;


            yield return new WaitForSeconds(2f);
            sr_bg_aboveDynObj.gameObject.SetActive(false);
    }





    public void OnTaptap(int value)
    {
        if (value == 1)
        {
            StartGame();
        }
        else if (value == -1)
        {
            panel_lock.SetState(-1);
        }
        else if (value == -2)
        {
            panel_lock.SetState(-2);
        }
    }

    private void RegBtnPos()
    {
        for (int i = 0; i < 3; i++)
        {
            btnPos[i] = btns[i].transform.position;
        }
    }

    private void HideDownBtns()
    {
        for (int i = 0; i < 3; i++)
        {
            btns[i].transform.position = (btnPos[i] - new Vector2(0, 10));
        }
    }

    /// <summary>
    /// Snaps each button 10 units below its rest position, then tweens it back over 1 s, staggered
    /// by index with delays of 0, 0.2 and 0.4 s.
    /// </summary>
    private void MoveUpBtns()
    {
        for (int i = 0; i < 3; i++)
        {
            btns[i].transform.position = (btnPos[i] - new Vector2(0, 10));
            btns[i].transform.DOMove(btnPos[i], 1f).SetDelay(i * 0.2f);
        }
    }

   
   





  
	void Update()
    {
        if (debugMode)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                btns[0].OnMouseDown();
            }
            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                btns[1].OnMouseDown();
            }
            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                btns[2].OnMouseDown();
            }

            if (Input.GetKeyUp(KeyCode.Alpha1))
            {
                btns[0].OnMouseUp();
            }
            if (Input.GetKeyUp(KeyCode.Alpha2))
            {
                btns[1].OnMouseUp();
            }
            if (Input.GetKeyUp(KeyCode.Alpha3))
            {
                btns[2].OnMouseUp();
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if (this.curLevelInd > 1)
                {
                    this.curLevelBase.cleanUp();
                    this.loadLevel(this.curLevelInd - 1);
                }
            }
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                this.curLevelBase.cleanUp();
                this.loadLevel(this.curLevelInd + 1);
            }
            if (Input.GetKeyDown(KeyCode.P))
            {
                this.curLevelBase.JustCompleteLevel();
            }

            
                
        }
	}



	public LevelBase getLevelObject(int ind)
	{
		if (ind > levelObjects.Count - 1) return null;
		return levelObjects[ind];
	}



	/// <summary>
	/// At the last level loadLevel refuses the index and only prints an error, so the cleaned-up
	/// level stays current.
	/// </summary>
	public void CleanCurLevelAndLoadNext()
	{
		curLevelBase.cleanUp();
		loadLevel(curLevelInd + 1);
	}

	/// <summary>
	/// Called by LevelAllComplete once level 0 is loaded. Restores input, starts the level and
	/// fades the game panel back in.
	/// </summary>
	public void onWinningComplete(){
		playerControl=true;
		curLevelBase.startLevel();
		uiStuff.showBasic();
	}




	/// <summary>
	/// Loads by identity. A level not in levelObjects, such as a beta level outside debugMode, is
	/// ignored.
	/// </summary>
	public void loadLevel(LevelBase levelObject)
	{
        int ind= this.levelObjects.IndexOf(levelObject);
        if (ind != -1)
        {
            this.loadLevel(ind);
        }
	}
    /// <summary>
    /// An n past the last index only logs an error. curLevelBase must be set before SetupGameSteps,
    /// which reads it to fill the step and best-score display.
    /// </summary>
    public void loadLevel(int n)
    {

        int i = levelObjects.Count - 1;
        if (n > i)
        {
            MonoBehaviour.print("Error: level exceeds level object count");
            return;
        }
        this.curLevelInd = n;
        LevelBase curLevelObject = levelObjects[curLevelInd];
        this.curLevelBase = curLevelObject;
        curLevelBase.gameObject.SetActive(true);
        curLevelObject.prepareLevel();

        uiStuff.SetupGameSteps();


        
    }




	/// <summary>
	/// The cover is snapped to full opacity and fades out over 1 s to mask the reload. The level is
	/// then rebuilt at the same index and started.
	/// </summary>
	public void doRestart()
	{
		
		this.sr_bg_aboveDynObj.gameObject.SetActive(true);
		this.sr_bg_aboveDynObj.DOFade(1, 0);
		this.sr_bg_aboveDynObj.DOFade(0, 1);
		this.curLevelBase.cleanUp();
		this.loadLevel(curLevelInd);
		this.curLevelBase.startLevel();
	}



	/// <summary>
	/// Locks input, fades the game panel over 1 s and lifts the camera to y 19 after 1.2 s.
	/// recordLevelComplete also saves, before the star is decided here from the same step counts.
	/// </summary>
	public void levelComplete()
	{
        playerControl=false;

		uiStuff.panel_game.DOFade(0,1);
        Camera.main.transform.DOMoveY(19f, 0.5f).SetDelay(1.2f);
        Profile.getCurProfile().recordLevelComplete();



        int steps_used = LevelManager.self.curLevelBase.steps_used;
        int steps_star = LevelManager.self.curLevelBase.steps_star;

        bool star = false;

        // Equal counts still earn the star: 12 steps used against a star target of 12 plays the
        // perfect sound.
        if (steps_used <= steps_star)
        {
            star = true;
            SoundLib.self.play (SoundLib.sid_LevelComplete_sp);
        }
        else
        {
            SoundLib.self.play(SoundLib.sid_LevelComplete);
        }
		if (curLevelInd==levelObjects.Count-1)
		{
			uiStuff.winningCover.doLevelPass(curLevelInd, star,true);

		}
		else
		{
			uiStuff.winningCover.doLevelPass(curLevelInd, star,false);
		}
        
	}

    
}
