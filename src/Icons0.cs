/*
 * Matches three target icons in order. After each doMorph, if curComplexInd equals
 * answers[progress], that step's marker and button light and progress advances. After the third
 * match, presses only morph.
 */
using UnityEngine;

public class Icons0 : LevelBase
{
	
	IconScript iconS;

	int[] answers;
	int progress;
	public override void prepareLevel(){
		base.prepareLevel();

		iconS = dynamicContent.GetComponent<IconScript>();
		
		iconS.initSystem();

		answers = new int[]{8,22,37};
		
		progress = 0;
		
		
		
		setOff(0);
		setOff(1);
		setOff(2);
		
	}



	public override void onButtonUp(int btnInd){
		iconS.doMorph(btnInd);

		if(progress >= answers.Length){
			return;
		}


		if(iconS.curComplexInd == answers[progress]){
			iconS.turnOnProgress(progress);
			setOn(progress);

			progress++;
		}
		checkLevelComplete();
        
    }
}
