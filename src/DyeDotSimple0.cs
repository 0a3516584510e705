/*
 * Sets up a three-switch ring puzzle whose switch count lives in a field assigned during
 * prepareLevel, then routes each press through PushAction. ExecuteAction stores switch_lastType,
 * switch_used, cursor, dot values and hint units in the action before move, relights the square
 * for the last switch type, and completes the level when checkValues passes. UnexecuteAction puts
 * the stored values back and moves the ring selection to the saved cursor.
 */
using System.Collections.Generic;
using UnityEngine;

public class DyeDotSimple0 : LevelBase
{
	private DyeDotScript dds;
	private int[] whites;
	private int[] blacks;

	int totalSwitchCounts;
	
	public override void prepareLevel(){
		base.prepareLevel();

		setOff(0);
		setOff(1);
		setOff(2);
		totalSwitchCounts = 3;

		dds = dynamicContent.GetComponent<DyeDotScript>();
		dds.init_ring();
		dds.init_hints(totalSwitchCounts);
		dds.setTotalSwitch(totalSwitchCounts);

		//init ring stuff
		whites = new int[]{1,1,1,1,0,0,0,0,1,1,1,1};
		blacks = new int[]{0,0,0,0,1,1,1,1,1,1,1,1};
		dds.init_setup(blacks, whites);
		dds.cursor = 0;
		dds.list_ringUnits[0].setSel(true, true);
	}


	public override void onButtonUp(int btnInd){
		base.onButtonUp(btnInd);
		AtmicAction a = new AtmicAction();
        a.btnInd = btnInd;
        PushAction(a);
	}

	protected override void ExecuteAction(AtmicAction act){
		int btnInd = act.btnInd;
		
		act.selectedInd = dds.switch_lastType;
		act.intSp1 = dds.switch_used;
		act.intSp2 = dds.cursor;
		int[] w,b;
		dds.getDotValue(out w, out b);
		
        act.ints.AddRange(w);
        act.intsB.AddRange(b);

        act.intsC.AddRange(dds.GetHintUnits());

		dds.move(btnInd);


		setSq(0, false);
		setSq(1, false);
		setSq(2, false);
		setSq(dds.switch_lastType, true);

		if(dds.checkValues()){
			SetLevelComplete();
		}
	}

	protected override void UnexecuteAction(AtmicAction act){
		
		dds.switch_lastType = act.selectedInd;
		dds.switch_used = act.intSp1;

		dds.set_setup(act.ints.ToArray(), act.intsB.ToArray());

		dds.SetHintUnits(act.intsC.ToArray());

		setSq(0, false);
		setSq(1, false);
		setSq(2, false);
		if(dds.switch_lastType >= 0){
			setSq(dds.switch_lastType, true);
		}

		if(dds.cursor >= 0){
			dds.list_ringUnits[dds.cursor].setSel(false, true);
		}

		dds.cursor = act.intSp2;

		if(dds.cursor >= 0){
			dds.list_ringUnits[dds.cursor].setSel(true, true);
		}
	}
}
