/*
 * Variant of the tower puzzle where the selection grows from the bottom with addSelFromBottom, and
 * a press on a second tower calls swapToHere with no capacity check. After the swap, both towers
 * run fallDown, clearSel and repos, and selGroup resets to -1. Then check relights each button
 * whose tower holds exactly four dots of its own type.
 */
using UnityEngine;

public class DotTower1 : LevelBase
{
	
	DotTowerScript ds;
	public override void prepareLevel(){
		base.prepareLevel();
		setOff(0);
		setOff(1);
		setOff(2);

		ds = dynamicContent.GetComponent<DotTowerScript>();
		
		// The towers start with 6, 4 and 2 dots, yet each type occurs four times overall, e.g.
		// type 1 as 2+1+1.
		ds.list_tower[0].initDots(new int[]{0,0,1,2,0,1});
		ds.list_tower[1].initDots(new int[]{2,1,0,2});
		ds.list_tower[2].initDots(new int[]{1,2});

		selGroup = -1;
	}

	int selGroup = -1;
	public override void onButtonUp(int btnInd){
		base.onButtonUp(btnInd);
		
		if(selGroup == -1){
			if(ds.list_tower[btnInd].addSelFromBottom()){ //succ
				selGroup = btnInd;
			}
		}
		else{
			if(btnInd == selGroup){
				//try to add one
				if(ds.list_tower[selGroup].sel.Count >= ds.list_tower[selGroup].dots.Count){
					//clear all and return
					ds.list_tower[selGroup].clearSel();
					selGroup = -1;
				}
				else{
					//try to add one
					ds.list_tower[selGroup].addSelFromBottom();
				}
			}
			else{

				//wanna move here
				ds.list_tower[btnInd].swapToHere(ds.list_tower[selGroup]);

				ds.list_tower[btnInd].fallDown();
				ds.list_tower[selGroup].fallDown();

				ds.list_tower[btnInd].clearSel();
				ds.list_tower[selGroup].clearSel();

				ds.list_tower[btnInd].repos();
				ds.list_tower[selGroup].repos();

				selGroup = -1;

				check(0);
				check(1);
				check(2);

				checkLevelComplete();
			}
		}
	}


	public void check(int btnInd){

		bool fix = false;
		foreach(DotTowerDot d in ds.list_tower[btnInd].dots){
			if(d.type != btnInd){
				fix = true;
				break;
			}
		}


		if(!fix && ds.list_tower[btnInd].dots.Count == 4){
			setOn(btnInd);
		}
		else{
			setOff(btnInd);
		}
	}

	
}
