/*
 * Undoable ring puzzle with five switches, where every press becomes an AtmicAction. ExecuteAction
 * snapshots switch_lastType, switch_used, the cursor, the white and black dot values and the hint
 * units before calling move, so UnexecuteAction can put each of them back. After a move the three
 * squares are cleared and only the square for switch_lastType is relit; checkValues then decides
 * completion.
 */
using System.Collections.Generic;
using UnityEngine;

public class DyeDot1 : LevelBase
{
	private DyeDotScript dds;
	private int[] whites;
	private int[] blacks;
	const int totalSwitchCounts = 5;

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
		whites = new int[]{1,1,1,0,1,1,1,1,1,1,1,1};
		// Both arrays hold 12 values, and init_setup receives blacks before whites.
		blacks = new int[]{1,1,1,2,1,1,1,1,2,1,1,0};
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
		// Captured before move, so undo returns the ring highlight to where it stood before this
		// press.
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

		// Dot values come back in whites-then-blacks order, the same order getDotValue filled
		// them.
		dds.set_setup(act.ints.ToArray(), act.intsB.ToArray());

		dds.SetHintUnits(act.intsC.ToArray());

		setSq(0, false);
		setSq(1, false);
		setSq(2, false);
		// A negative saved switch_lastType leaves all three squares off.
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
