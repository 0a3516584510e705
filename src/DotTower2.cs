/*
 * Fills three towers with fixed dot types; buttons 0 and 2 each call loopDown on their own tower
 * followed by repos, and button 1 has an empty case. check lights button i when tower i holds
 * exactly four dots, all of type i, and turns it off otherwise.
 */
using UnityEngine;

public class DotTower2 : LevelBase
{
	
	DotTowerScript ds;
	public override void prepareLevel(){
		base.prepareLevel();
		setOff(0);
		setOff(1);
		setOff(2);

		ds = dynamicContent.GetComponent<DotTowerScript>();
		
		ds.list_tower[0].initDots(new int[]{0,0,1,2});
		ds.list_tower[1].initDots(new int[]{2,0,1,1});
		ds.list_tower[2].initDots(new int[]{1,2,2,0});

		selGroup = -1;
	}

	int selGroup = -1;
	public override void onButtonUp(int btnInd){
		base.onButtonUp(btnInd);
		
		switch(btnInd){
			case 0:
				ds.list_tower[btnInd].loopDown();
				ds.list_tower[btnInd].repos();
				break;
			case 1:
				break;
			case 2:
				ds.list_tower[btnInd].loopDown();
				ds.list_tower[btnInd].repos();
				break;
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
