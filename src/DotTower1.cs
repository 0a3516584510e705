using UnityEngine;

/// <summary>
/// Like DotTower0, but selection grows from the bottom and the two towers swap dots, so there is no
/// capacity limit.
/// </summary>
public class DotTower1 : LevelBase
{
	
	DotTowerScript ds;
	public override void prepareLevel(){
		base.prepareLevel();
		setOff(0);
		setOff(1);
		setOff(2);

		ds = dynamicContent.GetComponent<DotTowerScript>();
		
		ds.list_tower[0].initDots(new int[]{0,0,1,2,0,1});
		ds.list_tower[1].initDots(new int[]{2,1,0,2});
		ds.list_tower[2].initDots(new int[]{1,2});

		selGroupF0 = -1;
	}

	int selGroupF0 = -1;
	public override void onButtonUp(int indF0){
		base.onButtonUp(indF0);
		
		if(selGroupF0 == -1){
			if(ds.list_tower[indF0].addSelFromBottom()){ //succ
				selGroupF0 = indF0;
			}
		}
		else{
			if(indF0 == selGroupF0){
				//try to add one
				if(ds.list_tower[selGroupF0].sel.Count >= ds.list_tower[selGroupF0].dots.Count){
					//clear all and return
					ds.list_tower[selGroupF0].clearSel();
					selGroupF0 = -1;
				}
				else{
					//try to add one
					ds.list_tower[selGroupF0].addSelFromBottom();
				}
			}
			else{

				//wanna move here
				ds.list_tower[indF0].swapToHere(ds.list_tower[selGroupF0]);

				// Gaps left by the swap are closed on both towers before the selection is cleared
				// and the towers are laid out again.
				ds.list_tower[indF0].fallDown();
				ds.list_tower[selGroupF0].fallDown();

				ds.list_tower[indF0].clearSel();
				ds.list_tower[selGroupF0].clearSel();

				ds.list_tower[indF0].repos();
				ds.list_tower[selGroupF0].repos();

				selGroupF0 = -1;

				// The towers start with 6, 4 and 2 dots, so a solution must bring each tower to
				// exactly 4.
				check(0);
				check(1);
				check(2);

				checkLevelComplete();
			}
		}
	}


	public void check(int indF0){

		bool fix = false;
		foreach(DotTowerDot d in ds.list_tower[indF0].dots){
			if(d.typeF0 != indF0){
				fix = true;
				break;
			}
		}


		if(!fix && ds.list_tower[indF0].dots.Count == 4){
			setOn(indF0);
		}
		else{
			setOff(indF0);
		}
	}

	
}
