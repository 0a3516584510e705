/*
 * Runs a three-tower dot puzzle around the selGroup state. The first press on a tower selects dots
 * there. Further presses on that tower add more, or clear the selection once every dot is
 * selected. A press on another tower moves the selection onto it, unless the result would exceed
 * eight dots. After a move, check lights button i only when tower i holds exactly four dots, all
 * of type i.
 */
using UnityEngine;

public class DotTower0 : LevelBase
{
	
	DotTowerScript ds;
	public override void prepareLevel(){
		base.prepareLevel();
		setOff(0);
		setOff(1);
		setOff(2);

		ds = dynamicContent.GetComponent<DotTowerScript>();
		
		// Each type occurs four times in total across the towers, e.g. type 0 as 2+1+1.
		ds.list_tower[0].initDots(new int[]{0,0,1,2});
		ds.list_tower[1].initDots(new int[]{2,0,1,1});
		ds.list_tower[2].initDots(new int[]{1,2,2,0});

		selGroup = -1;
	}

	int selGroup = -1;
	public override void onButtonUp(int btnInd){
		base.onButtonUp(btnInd);
		
		if(selGroup == -1){
			if(ds.list_tower[btnInd].addSel()){ //succ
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
					ds.list_tower[selGroup].addSel();
				}
			}
			else{

				//wanna move here
				if(ds.list_tower[btnInd].dots.Count + ds.list_tower[selGroup].sel.Count > 8){
					//too much
					ds.list_tower[selGroup].clearSel();
					selGroup = -1;
					ds.list_tower[btnInd].flashCapLine();
				}
				else{
					//do the win
					ds.list_tower[btnInd].moveSelHere(ds.list_tower[selGroup]);
					ds.list_tower[selGroup].afterMoveOut();

					ds.list_tower[btnInd].clearSel();

					ds.list_tower[selGroup].repos();

					selGroup = -1;

					check(0);
					check(1);
					check(2);

					checkLevelComplete();
				}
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
