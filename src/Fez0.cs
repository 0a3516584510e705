/*
 * Rotates parts of a FezScript scene while buttons are held. Update, only for the current level,
 * calls rotate(i, 2) on each frame btnDown[i] is set, and a release snaps that part. When nothing
 * is uncovered, the held flags clear, all buttons light and completion is checked.
 */
using UnityEngine;

public class Fez0 : LevelBase
{
	FezScript fs;
	int[] moveForwards;
	void Start(){
		moveForwards = new int[]{1,1,1};
	}

	void Update(){
		if(LevelManager.self.curLevelBase != this){
			return;
		}


		if(btnDown[0]){
			fs.rotate(0,  2 * moveForwards[0]);
		}

		if(btnDown[1]){
			fs.rotate(1,  2 * moveForwards[1]);
		}
		if(btnDown[2]){
			fs.rotate(2,  2 * moveForwards[2]);
		}

		//if done
		if(!fs.anyoneUncovered && !levelCompleted){
			btnDown[0] = false;
			btnDown[1] = false;
			btnDown[2] = false;

			setOn(0);
			setOn(1);
			setOn(2);

			checkLevelComplete();
		}
	}
	public override void onButtonUp(int btnInd){
		base.onButtonUp(btnInd);

		fs.snap(btnInd);
	}

	public override void prepareLevel(){
		base.prepareLevel();
		setOffAll();

		fs = dynamicContent.GetComponent<FezScript>();
		
	}
}
