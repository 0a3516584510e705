/*
 * Keeps a single static profile of per-level stats, keyed by level object name, and persists it to
 * PlayerPrefs as Base64 of LittleStreamWriter bytes. The firstTimeFirstLevel flag is stored
 * separately as 1 or 0. init must run before tryLoadSave, which loads the stored profile or falls
 * back to a new one. The byte layout is freshNew, totalPuzzleSolved, stat count, then each
 * LevelStat, and loadFile reads in exactly that order. recordLevelComplete updates the current
 * level's stat and saves at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Profile
{
	public static Profile profile;
	
	public static void init()
	{
		profile=new Profile();
	}
    public static bool firstTimeFirstLevel;

	public const string SAVE_KEY_CURPRO = "SAVE_KEY_CURPRO";
	public const string SAVE_KEY_PROFILE = "SAVE_KEY_PROFILE";
	public const string SAVE_KEY_FIRST_TIME = "SAVE_KEY_FIRST_TIME_FIRST_LEVEL";




    public static void tryLoadSave()
    {
        Debug.Log("TRY LOAD SAVES");
        // A missing key counts as first time.
        if (PlayerPrefs.HasKey(Profile.SAVE_KEY_FIRST_TIME))
        {
            firstTimeFirstLevel = (PlayerPrefs.GetInt(Profile.SAVE_KEY_FIRST_TIME) == 1);
        }
        else
            firstTimeFirstLevel = true;

        string saveKey=Profile.SAVE_KEY_CURPRO;
        bool loadSuccess=false;
		if (PlayerPrefs.HasKey(saveKey))
		{
			loadSuccess=profile.loadFile(PlayerPrefs.GetString(saveKey));
            if (loadSuccess)
                Debug.Log("SAVE FILE  LOADED");
		}
		// A failed read may leave fields and stats partly overwritten, so the profile is reset as
		// a whole.
		if(!loadSuccess)
		{
			Debug.Log("SAVE FILE  ERROR WHILE LOAD, INIT NEW");
			profile.initNewProfile();
		}
	}

	public static Profile getCurProfile()
	{
        return profile;
	}


	public static void saveNow()
	{
        PlayerPrefs.SetInt(Profile.SAVE_KEY_FIRST_TIME, Profile.firstTimeFirstLevel ? 1 : 0);
		string content=profile.saveFile();
		PlayerPrefs.SetString(SAVE_KEY_CURPRO,content);
		// Save flushes both keys to disk now rather than waiting for application exit.
		PlayerPrefs.Save();
        Debug.Log("Profile saved!");
	}


	Dictionary<string,LevelStat> dic_levelStat;
	public bool freshNew;

    public int totalPuzzleSolved;
	public Profile()
	{
		dic_levelStat=new Dictionary<string, LevelStat>();
		initNewProfile();
	}
	public void testSaveAndLoadInMem()
	{
		LittleStreamWriter lsw=new LittleStreamWriter();
		lsw.Write(123041212);
		lsw.Write("What ever?");
		lsw.Write(true);


		string b64=Convert.ToBase64String(lsw.getBytes());
		Debug.Log("b64:"+b64);

		byte[] outMem= Convert.FromBase64String(b64);
		LittleStreamReader lsr=new LittleStreamReader(ref outMem);
		int outV1;
		lsr.Read(out outV1);
		string outV2;
		lsr.Read(out outV2);
		bool outV3;
		lsr.Read(out outV3);

		Debug.Log ("int1" + outV1);
		Debug.Log ("str2Len" + outV2.Length);
		Debug.Log ("str2" + outV2);
		Debug.Log ("b3" + outV3);
	}

	private string saveFile()
	{
		LittleStreamWriter lsw=new LittleStreamWriter();
		lsw.Write(freshNew);
        lsw.Write(totalPuzzleSolved);


		lsw.Write (this.dic_levelStat.Count);
		foreach (LevelStat stat in this.dic_levelStat.Values)
		{
			stat.save(lsw);
		}

		return Convert.ToBase64String(lsw.getBytes());
		
	}
	private bool loadFile(string B64content)
	{
		byte[] newBytesContent= Convert.FromBase64String(B64content);
		LittleStreamReader lsr=new LittleStreamReader(ref newBytesContent);
		bool success=true;
		success= lsr.Read(out freshNew);
		if(!success)
			return success;

        success = lsr.Read(out totalPuzzleSolved);
        if (!success)
            return success;
	
		int dic_levelStat_count = 0;
		success = lsr.Read(out dic_levelStat_count);
		if(!success) return success;
		
		// The old stats are cleared only after the header reads succeed. Data from saveFile comes
		// from dictionary values, so names are unique and Add cannot collide.
		this.dic_levelStat.Clear();
		for (int index = 0; index < dic_levelStat_count; index++)
		{
			LevelStat newStat=new LevelStat();
			success= newStat.load(lsr);
			if(!success) return success;
			
			dic_levelStat.Add(newStat.name, newStat);
		}



		
		return success;
	}
	
	public void initNewProfile()
	{
		this.freshNew=true;
        totalPuzzleSolved = 0;
		dic_levelStat.Clear ();
	}

	public LevelStat getLevelStat(string levelName)
	{
		if (!dic_levelStat.ContainsKey (levelName)) {
			return null;
		}
		else
			return dic_levelStat [levelName];
	}
	/// <summary>
	/// Creates and registers an empty stat the first time a level is asked for, so it never returns
	/// null. The key is the level object's name, the same key getLevelStat is called with.
	/// </summary>
	public LevelStat getCurLevelStat()
	{
		string curLvName=LevelManager.self.curLevelBase.gameObject.name;
		if(dic_levelStat.ContainsKey(curLvName))
			return dic_levelStat[curLvName];
		Debug.Log("lvName"+curLvName);
		LevelStat level=new LevelStat();
		level.name=curLvName;
		dic_levelStat.Add(curLvName,level);
		return level;
	}

	public void completeCurLevel()
	{
		this.freshNew=false;
        // totalPuzzleSolved counts each level once. Completing an already-completed level only
        // clears freshNew.
        if (!this.getCurLevelStat().completed)
        {
            totalPuzzleSolved++;
            this.getCurLevelStat().completed = true;
        }
		
	}
    private float temp_timeStart;
    public void recordLevelComplete()
    {
        firstTimeFirstLevel = false;
        this.freshNew = false;
        LevelStat curStat = this.getCurLevelStat();

        int curSteps = LevelManager.self.curLevelBase.steps_used;
        // best_steps starts at 0, so 0 or below means no record. Best 0 with 15 steps gives 15,
        // then 12 steps gives 12, and a later 20 keeps 12.
        if (curSteps < curStat.best_steps || curStat.best_steps<=0)
        {
            curStat.best_steps = curSteps;
        }

        if (curSteps <= LevelManager.self.curLevelBase.steps_star)
        {
            curStat.star_got = true;
        }

        curStat.completed = true;
        Profile.saveNow();
    }
}
