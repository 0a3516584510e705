/*
 * Plays a ring-dyeing puzzle on a DyeDotScript with undo. onButtonUp wraps each press in an
 * AtmicAction for PushAction, and ExecuteAction saves switch_lastType, switch_used, cursor, both
 * dot arrays and the hint units into it before move changes them. UnexecuteAction restores those
 * values and shifts the ring selection from the current cursor to the saved one. Only the square
 * of the last switch type stays lit, and checkValues after a move decides the win.
 */
using System.Collections.Generic;
using UnityEngine;

public class DyeDot0 : LevelBase
{
	private DyeDotScript dds;
	private int[] whites;
	private int[] blacks;
	const int totalSwitchCounts = 3;

	int curSwitchCounts;
	public override void prepareLevel(){
		base.prepareLevel();

		setOff(0);
		setOff(1);
		setOff(2);

		dds = dynamicContent.GetComponent<DyeDotScript>();
		dds.init_ring();
		dds.init_hints(totalSwitchCounts);
		dds.setTotalSwitch(totalSwitchCounts);

		//init ring stuff
		whites = new int[]{1,1,2,2,2,1,1,1,1,1,1,1};
		blacks = new int[]{1,1,1,1,1,2,2,2,2,2,2,2};
		dds.init_setup(blacks, whites);

		dds.cursor = 0;
		curSwitchCounts = 0;
		activeBtn = -1;
		dds.list_ringUnits[0].setSel(true, true);
	}


	int activeBtn = -1;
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

		// The old cursor unit is deselected before cursor is overwritten, so only the restored
		// unit remains highlighted.
		if(dds.cursor >= 0){
			dds.list_ringUnits[dds.cursor].setSel(false, true);
		}

		dds.cursor = act.intSp2;

		if(dds.cursor >= 0){
			dds.list_ringUnits[dds.cursor].setSel(true, true);
		}
	}
}
