/*
 * Plays a three-by-three dot puzzle that starts with cells (0,0), (1,1) and (2,2) set. It
 * completes as soon as IsAllUp returns true after a press.
 */
using UnityEngine;

public class NineDots1 : LevelBase {
	NineDot nd;

	public override void prepareLevel() {
		base.prepareLevel();

		setOffAll();


		nd = dynamicContent.GetComponent<NineDot>();
		nd.setUp();
		nd.SetDot(0,0,true);
		nd.SetDot(1,1,true);
		nd.SetDot(2,2,true);
	}

	public override void onButtonUp(int btnInd) {
		AtmicAction act = new AtmicAction();
		act.btnInd = btnInd;
		PushAction(act);
	}

	protected override void ExecuteAction(AtmicAction act) {
		int btnInd = act.btnInd;

		// The dot values are copied before any change, so UnexecuteAction can write them back by
		// the same index.
		for(int i=0;i<nd.dots.Count;i++) {
			act.bools.Add(nd.values[i]);
		}

		switch(btnInd) {
		case 0:
			nd.FlipDot(0,0);
			nd.FlipDot(1,0);
			nd.FlipDot(0,1);
			break;
		case 1:
			nd.GlobalMove(1,1);
			break;
		case 2:
			nd.FlipDot(1,0);
			nd.FlipDot(2,0);
			break;
		}
		if(nd.IsAllUp()) {
			SetLevelComplete();
		}
	}

	protected override void UnexecuteAction(AtmicAction act) {
		for(int i=0;i<nd.dots.Count;i++) {
			nd.SetDot(i,act.bools[i]);
		}
	}
}
