using UnityEngine;


/// <summary>
/// Digits start at 6, 6, 6; button 1 rotates them right, so a, b, c becomes c, a, b.
/// </summary>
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

	void stepNumber(int indF0,int add) {
		btnNumbers[indF0]+=add;
		// Adding 100 before the modulo wraps a step below zero to 9.
		btnNumbers[indF0] = (btnNumbers[indF0]+100)%10;
		ss.setNum(indF0,btnNumbers[indF0]);
		ss.shake(indF0);
		if(btnNumbers[indF0] == 0) {
			setOn(indF0);
		}
		else{
			setOff(indF0);
		}
	}

	void setNumber(int indF0,int value) {
		btnNumbers[indF0] = value;
		ss.setNum(indF0,btnNumbers[indF0]);
		ss.shake(indF0);
		if(btnNumbers[indF0] == 0) {
			setOn(indF0);
		}
		else{
			setOff(indF0);
		}
	}

	public override void onButtonUp(int indF0) {
		AtmicAction act = new AtmicAction();
		act.indF0 = indF0;
		PushAction(act);
	}

	protected override void ExecuteAction(AtmicAction act) {
		int indF0 = act.indF0;
		for(int i=0;i<btnNumbers.Length;i++) {
			act.ints.Add(btnNumbers[i]);
		}

		switch(indF0) {
		case 0:
			stepNumber(0,1);
			stepNumber(1,1);
			break;
		case 1:
			// tmp holds digit 2 so it isn't lost when digit 1 overwrites it.
			int tmp = btnNumbers[2];
			btnNumbers[2] = btnNumbers[1];
			btnNumbers[1] = btnNumbers[0];
			btnNumbers[0] = tmp;
			// setNumber redraws each digit and sets its light after the rotation.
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
		int indF0 = act.indF0;
		for(int i=0;i<btnNumbers.Length;i++) {
			btnNumbers[i] = act.ints[i];
			ss.setNum(i,btnNumbers[i]);
			if(btnNumbers[i] == 0) setOn(i);
			else setOff(i);
		}
	}
}
