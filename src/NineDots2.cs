/*
 * Runs the same dot puzzle with cells (0,1), (1,1) and (2,1) set at the start. Buttons 0 and 2
 * call GlobalMove with (1,0) and (0,1), and button 1 flips three cells.
 */
using UnityEngine;

public class NineDots2 : LevelBase {
	NineDot nd;

	public override void prepareLevel() {
		base.prepareLevel();

		setOffAll();


		nd = dynamicContent.GetComponent<NineDot>();
		nd.setUp();
		nd.SetDot(0,1,true);
		nd.SetDot(1,1,true);
		nd.SetDot(2,1,true);
	}

	public override void onButtonUp(int btnInd) {
		AtmicAction act = new AtmicAction();
		act.btnInd = btnInd;
		PushAction(act);
	}

	protected override void ExecuteAction(AtmicAction act) {
		int btnInd = act.btnInd;

		for(int i=0;i<nd.dots.Count;i++) {
			act.bools.Add(nd.values[i]);
		}

		switch(btnInd) {
		case 0:
			nd.GlobalMove(1,0);
			break;
		case 1:
			nd.FlipDot(0,1);
			nd.FlipDot(2,1);
			nd.FlipDot(1,0);
			break;
		case 2:
			nd.GlobalMove(0,1);
			break;
		}
		if(nd.IsAllUp()) {
			SetLevelComplete();
		}
	}

	/// <summary>
	/// Undo restores every dot from the snapshot taken before the press, indexed the same way it
	/// was read.
	/// </summary>
	protected override void UnexecuteAction(AtmicAction act) {
		for(int i=0;i<nd.dots.Count;i++) {
			nd.SetDot(i,act.bools[i]);
		}
	}
}
