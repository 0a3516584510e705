/*
 * Three digits all start at 6. Button 0 raises the first two, button 2 lowers the last two, and
 * button 1 rotates all three one place to the right. Every changed digit is shown and shaken, and
 * its light is on only at zero. Undo restores the snapshot taken in ExecuteAction.
 */
using UnityEngine;


public class NumZero2 : LevelBase {
	int[] btnNumbers;
	ThreeNumScript ss;

	public override void prepareLevel() {
		base.prepareLevel();
		setOff(0);
		setOff(1);
		setOff(2);

		btnNumbers = new int[]{6,6,6};

		ss = dynamicContent.GetComponent<ThreeNumScript>();
		ss.Init();
		ss.setNum(0,btnNumbers[0]);
		ss.setNum(1,btnNumbers[1]);
		ss.setNum(2,btnNumbers[2]);
	}

	int circleNumber(int res,int circle) {
		return (res+circle*2)%circle;
	}

	void stepNumber(int btnInd,int add) {
		btnNumbers[btnInd]+=add;
		// The +100 makes a step down from 0 land on 9 rather than on -1.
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

	void setNumber(int btnInd,int value) {
		btnNumbers[btnInd] = value;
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
			stepNumber(1,1);
			break;
		case 1:
			// Each digit moves up one index and the last digit goes to the front, so {7,7,6}
			// becomes {6,7,7}. All three digits are then shown again through setNumber.
			int tmp = btnNumbers[2];
			btnNumbers[2] = btnNumbers[1];
			btnNumbers[1] = btnNumbers[0];
			btnNumbers[0] = tmp;
			setNumber(0,btnNumbers[0]);
			setNumber(1,btnNumbers[1]);
			setNumber(2,btnNumbers[2]);
			break;
		case 2:
			stepNumber(1,-1);
			stepNumber(2,-1);
			break;
		}
		checkLevelComplete();
		if(levelCompleted) {
			ss.dance();
		}
	}

	protected override void UnexecuteAction(AtmicAction act) {
		for(int i=0;i<btnNumbers.Length;i++) {
			btnNumbers[i] = act.ints[i];
			ss.setNum(i,btnNumbers[i]);
			if(btnNumbers[i] == 0) setOn(i);
			else setOff(i);
		}
	}
}
