/*
 * Five-dot toggle puzzle with undo: ExecuteAction records every dot value before changing any, and
 * UnexecuteAction restores them by index. Button 0 flips dots 0-2, button 2 flips dots 2-4, and
 * button 1 flips dot 2 while calling SetDotWithHint on dots 1 and 3. IsAllUp ends the level and
 * makes the dots dance.
 */
using UnityEngine;

public class FiveDots1 : LevelBase
{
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
		
		for(int i = 0; i < simpleDot.dots.Count; i++){
            act.bools.Add(simpleDot.dots[i].value);    
        }

		switch(btnInd){
			
			case 0:
				simpleDot.FlipDot(0);
				simpleDot.FlipDot(1);
				simpleDot.FlipDot(2);
				
				break;

			case 1:
				simpleDot.SetDotWithHint(1);
				
				simpleDot.FlipDot(2);
				
				simpleDot.SetDotWithHint(3);

				break;

			case 2:
				simpleDot.FlipDot(2);
				simpleDot.FlipDot(3);
				simpleDot.FlipDot(4);

				break;

		}

		if(simpleDot.IsAllUp()){
			SetLevelComplete();
			simpleDot.Dance();
		}
	}

	protected override void UnexecuteAction(AtmicAction act){
		for(int i = 0; i < simpleDot.dots.Count; i++){
            simpleDot.dots[i].SetState(act.bools[i]);    
        }
	}

}
