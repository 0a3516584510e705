/*
 * Five dots with undo: button 0 rotates every value one place left, button 2 one place right, and
 * button 1 flips dots 1 to 3. All five values are saved in the action before the change.
 */
using UnityEngine;

public class FiveDots2 : LevelBase
{
	SimpleDot simpleDot;
	public override void prepareLevel(){
		
		base.prepareLevel();
		setOffAll();

		simpleDot = dynamicContent.GetComponent<SimpleDot>();
		simpleDot.setUp(5);

		simpleDot.SetSquare(2);
	}

	bool tpValue;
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
				// Dot 0 is kept in tpValue because the loop overwrites it first; e.g. T,F,F,F,F
				// becomes F,F,F,F,T.
				tpValue = simpleDot.getDot(0).value;
				
				//loop shift
				for(int i = 0; i < 4; i++){
					simpleDot.SetDot(i, simpleDot.getDot(i + 1).value);
				}
				simpleDot.SetDot(4, tpValue);
				break;

			case 1:
				
				simpleDot.FlipDot(1);
				simpleDot.FlipDot(2);
				simpleDot.FlipDot(3);

				break;

			case 2:
				tpValue = simpleDot.getDot(4).value;
				
				//loop shift
				for(int i = 3; i >= 0; i--){
					// Counts down from 3 so each dot is copied forward before it is overwritten;
					// the old dot 4 wraps to dot 0 via tpValue.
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

	/// <summary>
	/// Undo restores all five saved values; the pressed button is not needed.
	/// </summary>
	protected override void UnexecuteAction(AtmicAction act){
		for(int i = 0; i < 5; i++){
            simpleDot.getDot(i).SetState(act.bools[i]);    
        }
	}

}
