/*
 * Eight-slot cursor puzzle with undo whose middle button works on the slots either side of the
 * cursor: FlowReverse over 0 to cursorPos-1 and Flow over cursorPos+1 to 7. The side buttons swap
 * the cursor with a neighbour and follow it. The level ends when every slot matches answerSeqInt,
 * with -1 read as 1.
 */
using UnityEngine;

public class Mirror2 : LevelBase
{
	MirrorScript ms;
	
	int cursorPos;//from 0-7

	public const int TOTAL_NUM = 8;

	int[] initSeqInt = new int[]{ 1, 2, 2, 2, 0, 2, -2, 1};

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

				// Each range is skipped when it would hold one slot or none. E.g. cursor 4 runs
				// FlowReverse(0, 3) and Flow(5, 7), cursor 1 runs only Flow(2, 7), and cursor 6
				// runs only FlowReverse(0, 5).
				if(cursorPos > 1){
					ms.FlowReverse(0, cursorPos-1);
				}

				if(cursorPos < 6){
					ms.Flow(cursorPos + 1, 7);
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
