/*
 * Runs a fifteen-slot necklace with a push mode that button 1 toggles. Outside push mode, buttons
 * 0 and 2 turn the ring one step. In push mode they call push toward that side, and they turn the
 * ring the same way only if push returns true. Update ends the level once every unit is dead.
 */
using UnityEngine;
using DG.Tweening;

public class Necklace2 : LevelBase {
	NecklaceScript ns;
	bool is_pushing;

	public override void prepareLevel() {
		base.prepareLevel();

		setOffAll();

		is_pushing = false;

		ns = dynamicContent.GetComponent<NecklaceScript>();
		ns.setUpDots(15);
		ns.addUnit(0,1);
		ns.addUnit(2,1);
		ns.addUnit(4,2);
		ns.addUnit(5,2);
		ns.addUnit(7,2);
		ns.addUnit(8,1);
		ns.addUnit(9,2);
		ns.addUnit(10,2);
		ns.addUnit(12,2);
		ns.addUnit(13,2);
		ns.addUnit(14,1);

	}

	public void Update() {
		if(levelCompleted) return;

		if(ns.allDead) {
			setOnAll();
			checkLevelComplete();
		}
	}

	public override void onButtonUp(int btnInd) {
		base.onButtonUp(btnInd);

		switch(btnInd) {
		case 0:
			if(is_pushing) {
				if(ns.push(-1)) ns.moveRing(-1);
			}
			else{
				ns.moveRing(-1);
			}
			break;
		case 1:
			if(!is_pushing) {
				// Push mode can be entered only while the cursor slot is not empty; leaving it
				// needs no check.
				if(!ns.isCursorEmpty()) is_pushing =! is_pushing;
			}
			else{
				is_pushing =! is_pushing;
			}
			break;
		case 2:
			if(is_pushing) {
				if(ns.push(1)) ns.moveRing(1);
			}
			else{
				ns.moveRing(1);
			}
			break;
		}
	}
}
