/*
 * Places two units on a ten-slot necklace, in slots 0 and 5, and ends the level once all are dead.
 * Buttons 0 and 2 turn the ring one step, and button 1 calls divide; each press is also pushed as
 * an action first.
 */
using UnityEngine;
using DG.Tweening;

public class Necklace4 : LevelBase {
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
		ns.setUpDots(10);
		ns.addUnit(0,0);
		ns.addUnit(5,1);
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
			ns.divide();
			break;
		case 2:
			ns.moveRing(1);
			break;
		}
	}
}
