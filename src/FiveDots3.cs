/*
 * Five dots with undo, completed when IsAllUp holds. Button 0 calls SetDotWithHint on dot 2,
 * button 1 flips the two end dots, and button 2 rotates all values one place right with dot 4
 * wrapping to dot 0. Every value is saved before the change so undo can restore it.
 */
using UnityEngine;

public class FiveDots3 : LevelBase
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
				
				simpleDot.SetDotWithHint(2);
				break;

			case 1:

				simpleDot.FlipDot(0);
				simpleDot.FlipDot(4);

				break;

			case 2:
				tpValue = simpleDot.getDot(4).value;
				
				//loop shift
				for(int i = 3; i >= 0; i--){
					// Descending order copies each dot before it is overwritten; e.g. F,F,F,F,T
					// becomes T,F,F,F,F.
					simpleDot.SetDot(i+1, simpleDot.getDot(i).value);
				}
				simpleDot.SetDot(0, tpValue);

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
