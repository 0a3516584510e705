/*
 * Shows five numbers that must all reach zero, linked by colored flows plus one rotatable link
 * from index 4 whose pointer cycles through three targets. Button 2 flows along its links and then
 * advances the pointer by 120 degrees. Button 1 sends one unit from index 0 to index 3, and one
 * from index 4 to the target the pointer selects. The snapshot holds both the numbers and the
 * slot, so undo restores both.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class NumFlow2 : LevelBase {
	public int[] btnNumbers;
	private int rotateSlot;
	private NumFlowScript flowS;
	List<NumFlowNum> nums = new List<NumFlowNum> ();
	GameObject pointer;

	public bool debug_reverse;

	public override void prepareLevel() {
		base.prepareLevel();

		setOffAll();

		flowS = dynamicContent.GetComponent<NumFlowScript> ();

		rotateSlot = 0;

		// The values sum to 9-4+2-11+4 = 0, and each flow keeps the sum fixed.
		btnNumbers = new int[]{ 9, -4, 2, -11, 4 };

		Vector3[] positions = new Vector3[]{new Vector3(0,4),
			new Vector3(3,-1),
			new Vector3(-3,-1),
			new Vector3(-3,4),
			new Vector3(0,1)};


		Inctor2[] sizes = new Inctor2[]{new Inctor2(0,1),
			new Inctor2(0,-1),
			new Inctor2(0,-1),
			new Inctor2(0,1),
			new Inctor2(0,-1)
		};

		nums.Clear ();
		for (int i = 0; i < 5; i++) {
			NumFlowNum num1 = flowS.CreateNumber (positions [i], sizes [i], btnNumbers [i]);
			nums.Add (num1);
		}

		flowS.CreateLink (positions[0], positions[1],0);
		flowS.CreateLink (positions[2], positions[3],0);
		flowS.CreateLink (positions[0], positions[3],1);
		flowS.CreateLink (positions[1], positions[2],2);
		flowS.CreateLink (positions[3], positions[4],2);
		pointer = flowS.CreateRotatableLink (positions[4], positions[0],1);
	}

	bool checkAnswer() {
		// While debug_reverse is set, the level can never complete, whatever the debug mode.
		if (debug_reverse)
			return false;
		
		for(int i=0;i<btnNumbers.Length;i++) {
			if(btnNumbers[i]!=0) {
				return false;
			}
		}
		return true;
	}

	void flow(int ind1,int ind2,int btnInd) {
		if (LevelManager.self.debugMode) {
			if (debug_reverse) {
				int tmp = ind1;
				ind1 = ind2;
				ind2 = tmp;
			}
		}
		btnNumbers [ind1]--;
		btnNumbers [ind2]++;
		flowS.GenFlow(nums[ind1].gameObject,nums[ind2].gameObject,btnInd);
		nums [ind1].tm_num.text = "" + btnNumbers [ind1];
		nums [ind2].tm_num.text = "" + btnNumbers [ind2];
	}

	public override void onButtonUp(int btnInd) {
		base.onButtonUp(btnInd);

		AtmicAction act = new AtmicAction();
		act.btnInd = btnInd;
		PushAction(act);
	}

	protected override void ExecuteAction(AtmicAction act) {
		int btnInd = act.btnInd;

		for(int i=0;i<btnNumbers.Length;i++) {
			act.ints.Add(btnNumbers[i]);
		}
		// The slot is saved before button 2 can change it, so undo returns the pointer to where it
		// stood before the press.
		act.intSp1 = rotateSlot;

		switch(btnInd) {
		case 0:
			flow(0,1,btnInd);
			flow(2,3,btnInd);
			break;
		case 1:
			flow(0,3,btnInd);
			switch(rotateSlot){
			case 0:
				flow(4,0,btnInd);
				break;
			case 1:
				flow(4,1,btnInd);
				break;
			case 2:
				flow(4,2,btnInd);
				break;
			}

			break;
		case 2:
			flow(1,2,btnInd);
			flow(3,4,btnInd);
			// The slot cycles 0, 1, 2 and wraps from 2 back to 0. The pointer turns to
			// -rotateSlot*120 degrees about z, e.g. -240 for slot 2, over half a second.
			rotateSlot++;
			if (rotateSlot >= 3) {
				rotateSlot = 0;
			}
			pointer.transform.DORotate (new Vector3 (0, 0, -rotateSlot * 120), 0.5f);
	
			break;
		}
		if (checkAnswer ()) {
			SetLevelComplete ();
		}
	}

	protected override void UnexecuteAction(AtmicAction act) {
		for(int i=0;i<btnNumbers.Length;i++) {
			btnNumbers [i] = act.ints[i];
			nums [i].tm_num.text = "" + btnNumbers [i];
		}
		rotateSlot = act.intSp1;
		// A zero duration snaps the pointer to the restored slot instead of tweening it.
		pointer.transform.DORotate (new Vector3 (0, 0, -rotateSlot * 120), 0);
	}
}
