/*
 * Eight-slot mirror puzzle with undo. The cursor starts at the slot holding 0 (index 4), and
 * buttons 0 and 2 swap it with its left or right neighbour and follow it, doing nothing at the
 * ends. Button 1 calls doMirror at the cursor with 1. The level completes when every slot matches
 * answerSeqInt, with -1 counted as 1.
 */
using UnityEngine;

public class Mirror0 : LevelBase
{
	MirrorScript ms;
	
	int cursorPos;//from 0-7

	public const int TOTAL_NUM = 8;

	int[] initSeqInt = new int[]{ 1, 2, 2, -2, 0, -2, -2, 1};

	int[] answerSeqInt = new int[]{2, 1, 	-2,	1, 2, 2, 0, 2};

	public override void prepareLevel(){
		base.prepareLevel();
		setOff(0);
		setOff(1);
		setOff(2);

		
		ms = dynamicContent.GetComponent<MirrorScript>();
		ms.init();


		//init all statIcons
		for(int i = 0; i < TOTAL_NUM; i++){
			ms.initAdd(initSeqInt[i]);
			
			if(initSeqInt[i] == 0 ){
				cursorPos = i;
			}
		}

		ms.repos();
	}

	
	bool checkValues(){
		for(int i = 0; i < ms.list_stat.Count; i++){
			int sh = ms.list_stat[i];

			// answerSeqInt holds no -1, so this mapping is the only way a -1 slot can match.
			if(sh == -1)
				sh = 1;
			
			if(sh != answerSeqInt[i]){
				return false;
			}
		}

		return true;
	}
	public override void onButtonUp(int btnInd){
		AtmicAction a = new AtmicAction();
        a.btnInd = btnInd;
        PushAction(a);

	}

	protected override void ExecuteAction(AtmicAction act){
		int btnInd = act.btnInd;
		
		for(int i = 0; i < ms.list_stat.Count; i++){
			
			int val = ms.list_stat[i];
			// The snapshot uses the same mapping, so undo writes 1 back into a slot that held -1.
			if(val == -1) val = 1;
			
            act.ints.Add(val);
        }

        act.selectedInd = cursorPos;

		switch(btnInd){
			
			case 0: //swap left
				if(cursorPos >= 1){

					ms.swapPlace(cursorPos-1, cursorPos);
					cursorPos --;
				}
				break;

			case 1:
				ms.doMirror(cursorPos, 1);
				

				break;

			case 2:

				//swap right
				if(cursorPos < ms.list_stat.Count - 1){

					
					ms.swapPlace(cursorPos+1, cursorPos);
					cursorPos ++;
				}
				break;

		}

		if(checkValues()){
			SetLevelComplete();
		}
	}

	protected override void UnexecuteAction(AtmicAction act){
		for(int i = 0; i < ms.list_stat.Count; i++){
            ms.SetValue(i, act.ints[i]);    
        }

        cursorPos = act.selectedInd;
	}
}
