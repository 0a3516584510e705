/*
 * Builds a ten-slot necklace holding nine units, and finishes the level once the necklace reports
 * all units dead. Presses go through PushAction. ExecuteAction snapshots every slot, then turns
 * the ring one step either way or swaps around the cursor.
 */
using UnityEngine;
using DG.Tweening;

public class Necklace1 : LevelBase {
	NecklaceScript ns;

	public void Update() {
		// Once levelCompleted is set, nothing below runs, so the lights and the completion check
		// are not repeated every frame.
		if(levelCompleted) return;

		if(ns.allDead) {
			setOnAll();
			checkLevelComplete();
		}
	}

	public override void prepareLevel() {
		base.prepareLevel();

		setOffAll();

		ns = dynamicContent.GetComponent<NecklaceScript>();
		ns.setUpDots(10);
		ns.addUnit(0,1);
		ns.addUnit(1,2);
		ns.addUnit(2,1);
		ns.addUnit(3,1);
		ns.addUnit(5,2);
		ns.addUnit(6,0);
		ns.addUnit(7,0);
		ns.addUnit(8,2);
		ns.addUnit(9,0);
	}

	public override void onButtonUp(int btnInd) {
		base.onButtonUp(btnInd);

		AtmicAction act = new AtmicAction();
		act.btnInd = btnInd;
		PushAction(act);
	}

	protected override void ExecuteAction(AtmicAction act) {
		int btnInd = act.btnInd;

		for(int i=0;i<ns.units.Length;i++) {
			// An empty slot is recorded as -1, so the list keeps one entry per slot, in slot
			// order.
			if(ns.units[i]==null) {
				act.ints.Add(-1);
			}
			else{
				act.ints.Add(ns.units[i].type);
			}
		}

		switch(btnInd) {
		case 0:
			ns.moveRing(-1);
			break;
		case 1:
			ns.swapAroundCursor();
			break;
		case 2:
			ns.moveRing(1);
			break;
		}
	}

	protected override void UnexecuteAction(AtmicAction act) {
	}
}
