/*
 * Eight-slot mirror puzzle with undo in which button 1 mirrors at every distance that fits on both
 * sides of the cursor. Buttons 0 and 2 swap the cursor with a neighbour and move with it.
 * Completion requires each slot to match answerSeqInt, with -1 read as 1.
 */
using UnityEngine;

public class Mirror1 : LevelBase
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
			// Saved with -1 stored as 1, so undo restores 1 in that slot.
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

				// 7 is the last index; e.g. cursor 4 gives min(3, 4) = 3 and calls doMirror with
				// 1, 2 and 3, while cursor 0 or 7 gives 0 and mirrors nothing.
				int maxWay = Mathf.Min(7 - cursorPos, cursorPos);
				for(int i = 1; i <= maxWay; i++){
					ms.doMirror(cursorPos, i);
				}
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
