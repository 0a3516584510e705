using UnityEngine;

/// <summary>
/// Only buttons 0 and 2 act here; each cycles its own tower with loopDown, and button 1 does
/// nothing.
/// </summary>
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

		selGroupF0 = -1;
	}

	int selGroupF0 = -1;
	public override void onButtonUp(int indF0){
		base.onButtonUp(indF0);
		
		switch(indF0){
			case 0:
				// repos follows every cycle so the dots move to their new places on screen.
				ds.list_tower[indF0].loopDown();
				ds.list_tower[indF0].repos();
				break;
			case 1:
				break;
			case 2:
				ds.list_tower[indF0].loopDown();
				ds.list_tower[indF0].repos();
				break;
		}
	}


	/// <summary>
	/// check is never called in this class, so the markers stay off after prepareLevel.
	/// </summary>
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
