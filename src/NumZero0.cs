/*
 * Three digits start at 3, 6 and 7. Each button changes some of them modulo 10, and each digit's
 * light is on only while that digit reads zero. ExecuteAction snapshots the digits before changing
 * them. AutoSolveInput, AutoSolveCheck and AutoSolveReset repeat the same arithmetic and start
 * values on the array alone, with no display or lights.
 */
using UnityEngine;

public class NumZero0 : LevelBase {
	int[] btnNumbers;
	ThreeNumScript ss;

	public override void prepareLevel() {
		base.prepareLevel();
		setOff(0);
		setOff(1);
		setOff(2);

		btnNumbers = new int[]{3,6,7};

		ss = dynamicContent.GetComponent<ThreeNumScript>();
		ss.Init();
		ss.setNum(0,btnNumbers[0]);
		ss.setNum(1,btnNumbers[1]);
		ss.setNum(2,btnNumbers[2]);
	}

	void stepNumber(int btnInd,int add) {
		btnNumbers[btnInd]+=add;
		// Adding 100 before the modulus keeps the result in 0..9 when a step goes below zero: 0-1
		// = -1, and (-1+100)%10 = 9.
		btnNumbers[btnInd] = (btnNumbers[btnInd]+100)%10;
		ss.setNum(btnInd,btnNumbers[btnInd]);
		ss.shake(btnInd);
		if(btnNumbers[btnInd] == 0) {
			setOn(btnInd);
		}
		else{
			setOff(btnInd);
		}
	}

	public override void onButtonUp(int btnInd) {
		AtmicAction act = new AtmicAction();
		act.btnInd = btnInd;
		PushAction(act);
	}

	protected override void ExecuteAction(AtmicAction act) {
		int btnInd = act.btnInd;
		for(int i=0;i<btnNumbers.Length;i++) {
			act.ints.Add(btnNumbers[i]);
		}

		switch(btnInd) {
		case 0:
			stepNumber(0,1);
			break;
		case 1:
			stepNumber(0,1);
			stepNumber(1,1);
			stepNumber(2,1);
			break;
		case 2:
			stepNumber(2,-1);
			break;
		}
		checkLevelComplete();
		// checkLevelComplete runs only after every changed light is updated, and the digits dance
		// only if levelCompleted is then set.
		if(levelCompleted) {
			ss.dance();
		}
	}

	protected override void UnexecuteAction(AtmicAction act) {
		for(int i=0;i<btnNumbers.Length;i++) {
			// Undo restores the digits and sets each light again from its digit.
			btnNumbers[i] = act.ints[i];
			ss.setNum(i,btnNumbers[i]);
			if(btnNumbers[i] == 0) setOn(i);
			else setOff(i);
		}
	}

	public override void AutoSolveInput(int btnInd) {
		switch(btnInd) {
		case 0:
			btnNumbers [0] ++;
			btnNumbers [0] = (btnNumbers [0] + 100) % 10;
			break;
		case 1:
			btnNumbers [0] ++;
			btnNumbers [0] = (btnNumbers [0] + 100) % 10;
			btnNumbers [1] ++;
			btnNumbers [1] = (btnNumbers [1] + 100) % 10;
			btnNumbers [2] ++;
			btnNumbers [2] = (btnNumbers [2] + 100) % 10;
			break;
		case 2:
			btnNumbers [2] += -1;
			btnNumbers [2] = (btnNumbers [2] + 100) % 10;
			break;
		}
	}

	public override bool AutoSolveCheck() {
		return btnNumbers [0] == 0 && btnNumbers[1] ==0 && btnNumbers[2] ==0;
	}

	/// <summary>
	/// These values must match the start digits set in prepareLevel.
	/// </summary>
	public override void AutoSolveReset () {
		btnNumbers = new int[]{3,6,7};
	}
}
