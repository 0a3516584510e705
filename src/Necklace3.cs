/*
 * Sets up an eleven-slot necklace with units in slots 0 to 9, leaving slot 10 empty, and ends the
 * level once all units are dead. Each press is pushed as an action and then applied here directly,
 * either as a one-step turn or as a loop around the cursor.
 */
using UnityEngine;
using DG.Tweening;

public class Necklace3 : LevelBase {
	NecklaceScript ns;

	public void Update() {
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
		ns.setUpDots(11);
		ns.addUnit(0,1);
		ns.addUnit(1,2);
		ns.addUnit(2,3);
		ns.addUnit(3,2);
		ns.addUnit(4,2);
		ns.addUnit(5,1);
		ns.addUnit(6,3);
		ns.addUnit(7,3);
		ns.addUnit(8,2);
		ns.addUnit(9,1);

	}

	public override void onButtonUp(int btnInd) {
		base.onButtonUp(btnInd);

		AtmicAction act = new AtmicAction();
		act.btnInd = btnInd;
		PushAction(act);

		switch(btnInd) {
		case 0:
			ns.moveRing(-1);
			break;
		case 1:
			ns.loopAroundCursor();
			break;
		case 2:
			ns.moveRing(1);
			break;
		}
	}
}
