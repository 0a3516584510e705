/*
 * Three digits all start at 5. Button 0 raises the first two, button 1 replaces the middle digit
 * with 9 minus it, and button 2 lowers the last two. A light is on while its digit is zero, and
 * undo restores the snapshot and resets each light through checkUp.
 */
using UnityEngine;

public class NumZero1 : LevelBase {
	int[] btnNumbers;
	ThreeNumScript ss;

	public override void prepareLevel() {
		base.prepareLevel();
		setOff(0);
		setOff(1);
		setOff(2);

		btnNumbers = new int[]{5,5,5};

		ss = dynamicContent.GetComponent<ThreeNumScript>();
		ss.Init();
		ss.setNum(0,btnNumbers[0]);
		ss.setNum(1,btnNumbers[1]);
		ss.setNum(2,btnNumbers[2]);
	}

	int circleNumber(int res,int circle) {
		// Adding two full circles keeps the value non-negative before the modulus for res down to
		// -2*circle; with circle 10, -1 becomes 19 % 10 = 9.
		return (res+circle*2)%circle;
	}

	void checkUp(int btnInd) {
		ss.setNum(btnInd,btnNumbers[btnInd]);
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
			btnNumbers[0]++;
			btnNumbers[0] = circleNumber(btnNumbers[0],10);
			checkUp(0);
			ss.shake(0);
			btnNumbers[1]++;
			btnNumbers[1] = circleNumber(btnNumbers[1],10);
			checkUp(1);
			ss.shake(1);
			break;
		case 1:
			btnNumbers[1] = 9-btnNumbers[1];
			btnNumbers[1] = circleNumber(btnNumbers[1],10);
			checkUp(1);
			ss.shake(1);
			break;
		case 2:
			btnNumbers[1]--;
			btnNumbers[1] = circleNumber(btnNumbers[1],10);
			checkUp(1);
			ss.shake(1);
			btnNumbers[2]--;
			btnNumbers[2] = circleNumber(btnNumbers[2],10);
			checkUp(2);
			ss.shake(2);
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
			checkUp(i);
		}
	}
}
