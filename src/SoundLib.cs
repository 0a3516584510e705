/*
 * Loads eight clips through AudioCenter in Start, keeping the returned ids in static fields, and
 * plays them by id. Callers go through the static self, which is set in Start, so sounds cannot be
 * played before then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundLib : MonoBehaviour
{

    [HideInInspector]
    public static int sid_LevelComplete;
    [HideInInspector]
    public static int sid_LevelComplete_sp;

    [HideInInspector]
    public static int sid_POS_1;
    [HideInInspector]
    public static int sid_POS_2;
    private static int sid_click;
    private static int sid_click_neg;
    private static int sid_switch;
    private static int sid_switch_neg;


    public static SoundLib self;
    public void Start()
    {
        self = this;
        preload();
    }
    public void preload()
    {
      

        // LevelManager.levelComplete chooses between these two ids, using the perfect one when the
        // star is earned.
        sid_LevelComplete = AudioCenter.loadSound("levelComplete_normal.mp3");
        sid_LevelComplete_sp= AudioCenter.loadSound("levelComplete_perfect.mp3");

        sid_POS_1 = AudioCenter.loadSound("tamb.mp3");
        sid_POS_2 = AudioCenter.loadSound("POS2.mp3");


        sid_click = AudioCenter.loadSound("JUST_CLICK.wav");
        sid_click_neg = AudioCenter.loadSound("NEGATIVE2.wav");
        sid_switch = AudioCenter.loadSound("SWITCH.wav");
        sid_switch_neg = AudioCenter.loadSound("SWITCH_NEG.wav");
    }
    public void play(int sid)
    {
        MonoBehaviour.print("SFX: " + sid);
        AudioCenter.playSound(sid);
    }
    public void playButton()
    {
        this.play(sid_click);
    }
    public void playButtonNeg()
    {
        this.play(sid_click_neg);
    }
    public void playSwitchSound()
    {
       this.play(sid_switch);
    }
    public void playSwitchNeg()
    {
      this.play(sid_switch_neg);
    }

    /// <summary>
    /// Plays sid after time seconds via a coroutine on this component, which Unity stops if this
    /// object is deactivated before it fires.
    /// </summary>
    public void playSFX(int sid, float time)
    {
       this.StartCoroutine(this.corFun(sid, time));
    }

    IEnumerator corFun(int sid, float time)
    {
        yield return new WaitForSeconds(time);
       this.play(sid);
    }
}
