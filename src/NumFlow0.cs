/*
 * Shows four numbers joined by colored links, and the player must bring all of them to zero. Each
 * button moves one unit along every link of its color, and the color index passed to CreateLink
 * matches the button that drives that link. ExecuteAction snapshots the numbers, applies the flows
 * and checks for all zeros. UnexecuteAction puts the snapshot back and refreshes the labels.
 */
using System.Collections.Generic;
using UnityEngine;


public class NumFlow0 : LevelBase {
	public int[] btnNumbers;
	private NumFlowScript flowS;
	List<NumFlowNum> nums = new List<NumFlowNum> ();

	public override void prepareLevel() {
		base.prepareLevel();

		setOffAll();

		flowS = dynamicContent.GetComponent<NumFlowScript> ();

		btnNumbers = new int[]{ -4, -5, 2, 7 };

		Vector3[] positions = new Vector3[]{new Vector3(0,3),
		                                   new Vector3(0,-1),
		                                   new Vector3(-2,1),
		                                   new Vector3(2,1)};

		Inctor2[] sizes = new Inctor2[]{new Inctor2(0,1),
			new Inctor2(0,-1),
			new Inctor2(-1,0),
			new Inctor2(1,0)
		};

		nums.Clear ();
		for (int i = 0; i < 4; i++) {
			NumFlowNum num1 = flowS.CreateNumber (positions [i], sizes [i], btnNumbers [i]);
			nums.Add (num1);
		}

		flowS.CreateLink (positions[1], positions[0],2);
		flowS.CreateLink (positions[2], positions[3],1);
		flowS.CreateLink (positions[2], positions[1],1);
		flowS.CreateLink (positions[0], positions[2],0);
		flowS.CreateLink (positions[3], positions[1],0);
	}

	/// <summary>
	/// Every flow takes one from a number and adds one to another, so the total never changes; it
	/// starts at -4-5+2+7 = 0, which is why all four can reach zero.
	/// </summary>
	bool checkAnswer() {
		for(int i=0;i<btnNumbers.Length;i++) {
			if(btnNumbers[i]!=0) {
				return false;
			}
		}
		return true;
	}

	void flow(int ind1,int ind2,int ColorInd) {
		btnNumbers [ind1]--;
		btnNumbers [ind2]++;
		flowS.GenFlow(nums[ind1].gameObject,nums[ind2].gameObject,ColorInd);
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
			// Example from the start {-4,-5,2,7}: flow(0,2) gives {-5,-5,3,7}, then flow(3,1)
			// gives {-5,-4,3,6}.
			flow(0,2,btnInd);
			flow(3,1,btnInd);
			break;
		case 1:
			flow(2,3,btnInd);
			flow(2,1,btnInd);
			break;
		case 2:
			flow(1,0,btnInd);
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
