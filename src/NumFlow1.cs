/*
 * Places six numbers in two rows of three, joined by links colored by the button that drives them.
 * Each press moves one unit along every link of that color, and the level ends when all six read
 * zero. The snapshot taken in ExecuteAction lets UnexecuteAction restore both the values and the
 * labels. With debug_reverse set, the level starts from all zeros, and in LevelManager's debug
 * mode every flow also runs backwards.
 */
using System.Collections.Generic;
using UnityEngine;


public class NumFlow1 : LevelBase {
	public int[] btnNumbers;
	private NumFlowScript flowS;
	List<NumFlowNum> nums = new List<NumFlowNum> ();

	public bool debug_reverse;

	public override void prepareLevel() {
		base.prepareLevel();

		setOffAll();

		flowS = dynamicContent.GetComponent<NumFlowScript> ();

		// The start values sum to -4+0+4+16-21+5 = 0. Flows keep the sum fixed, so a nonzero total
		// could never reach all zeros.
		btnNumbers = new int[]{ -4, 0, 4, 16,-21,5 };

		if (debug_reverse) {
			// Replaces the start values with six zeros whether or not debugMode is on.
			btnNumbers = new int[6];
		}

		Vector3[] positions = new Vector3[]{new Vector3(-3,3),
		                                   new Vector3(0,3),
		                                   new Vector3(3,3),
		                                   new Vector3(-3,0),
		                                   new Vector3(0,0),
		                                   new Vector3(3,0)};

		Inctor2[] sizes = new Inctor2[]{new Inctor2(0,1),
			new Inctor2(0,1),
			new Inctor2(0,1),
			new Inctor2(0,-1),
			new Inctor2(0,-1),
			new Inctor2(0,-1)
		};

		nums.Clear ();
		for (int i = 0; i < 6; i++) {
			NumFlowNum num1 = flowS.CreateNumber (positions [i], sizes [i], btnNumbers [i]);
			nums.Add (num1);
		}

		flowS.CreateLink (positions[2], positions[1],0);
		flowS.CreateLink (positions[3], positions[0],0);
		flowS.CreateLink (positions[3], positions[4],0);
		flowS.CreateLink (positions[5], positions[4],0);
		flowS.CreateLink (positions[1], positions[3],1);
		flowS.CreateLink (positions[1], positions[4],1);
		flowS.CreateLink (positions[1], positions[5],1);
		flowS.CreateLink (positions[0], positions[1],2);
		flowS.CreateLink (positions[4], positions[2],2);
	}

	bool checkAnswer() {
		for(int i=0;i<btnNumbers.Length;i++) {
			if(btnNumbers[i]!=0) {
				return false;
			}
		}
		return true;
	}

	void flow(int ind1,int ind2,int btnInd) {
		// Both flags must be set to reverse a flow; debug_reverse on its own changes only the
		// starting numbers.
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


		switch(btnInd) {
		case 0:
			flow(2,1,btnInd);
			flow(3,0,btnInd);
			flow(3,4,btnInd);
			flow(5,4,btnInd);
			break;
		case 1:
			// Button 1 drains index 1 into indices 3, 4 and 5. From the start it takes index 1
			// from 0 to -3 and index 4 from -21 to -20.
			flow(1,3,btnInd);
			flow(1,4,btnInd);
			flow(1,5,btnInd);
			break;
		case 2:
			flow(4,2,btnInd);
			flow(0,1,btnInd);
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
	}
}
