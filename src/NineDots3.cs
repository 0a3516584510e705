/*
 * Runs a dot puzzle that sets no dots after setUp. Buttons 0 and 2 each call SwapDot3 on two index
 * triples, and button 1 flips cells (0,2), (1,1) and (2,0).
 */
using UnityEngine;

public class NineDots3 : LevelBase {
	NineDot nd;

	public override void prepareLevel() {
		base.prepareLevel();

		setOffAll();


		nd = dynamicContent.GetComponent<NineDot>();
		nd.setUp();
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
			nd.SwapDot3(8,7,6);
			nd.SwapDot3(5,4,3);
			break;
		case 1:
			nd.FlipDot(0,2);
			nd.FlipDot(1,1);
			nd.FlipDot(2,0);
			break;
		case 2:
			nd.SwapDot3(0,3,6);
			nd.SwapDot3(1,4,7);
			break;
		}
		// Completion is checked after every press, including one that only swaps dots.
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
