/*
 * Five dots with undo where the side buttons shift instead of rotate. Button 0 moves every value
 * one place left and sets dot 4 false; button 2 moves them right and sets dot 0 false, so a true
 * value pushed off an end is lost. Button 1 flips dots 1, 2 and 4.
 */
using UnityEngine;

public class FiveDots4 : LevelBase
{
	bool tpValue;
	SimpleDot simpleDot;
	public override void prepareLevel(){
		
		base.prepareLevel();
		setOffAll();

		simpleDot = dynamicContent.GetComponent<SimpleDot>();
		simpleDot.setUp(5);

		simpleDot.SetSquare(2);
	}

	public override void onButtonUp(int btnInd){
		AtmicAction a = new AtmicAction();
        a.btnInd = btnInd;
        PushAction(a);
	}

	protected override void ExecuteAction(AtmicAction act){
		int btnInd = act.btnInd;
		
		for(int i = 0; i < 5; i++){
            act.bools.Add(simpleDot.getDot(i).value);    
        }

		switch(btnInd){
			
			case 0:
				
				for(int i = 0; i < 4; i++){
					simpleDot.SetDot(i, simpleDot.getDot(i + 1).value);
				}
				// E.g. T,T,F,F,T becomes T,F,F,T,F, and the old dot 0 is dropped.
				simpleDot.SetDot(4, false);
				break;

			case 1:

				simpleDot.FlipDot(1);
				simpleDot.FlipDot(2);

				simpleDot.FlipDot(4);

				break;

			case 2:
				
				//shift right
				for(int i = 3; i >= 0; i--){
					simpleDot.SetDot(i+1, simpleDot.getDot(i).value);
				}
				simpleDot.SetDot(0, false);

				break;

		}

		if(simpleDot.IsAllUp()){
			SetLevelComplete();
			simpleDot.Dance();
		}
	}

	protected override void UnexecuteAction(AtmicAction act){
		for(int i = 0; i < 5; i++){
            simpleDot.getDot(i).SetState(act.bools[i]);    
        }
	}

}
