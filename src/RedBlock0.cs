/*
 * Two levels load a square pattern into RedBlockScript, 6 by 6 and 5 by 5, and move it with three
 * buttons. Only a move that succeeds is pushed as an action. After such a move, all lights turn on
 * and completion is checked when hasLeftOne returns true. Otherwise, a restart hint is shown if
 * canMove returns false.
 */
using UnityEngine;

public class RedBlock0 : LevelBase {
	RedBlockScript ps;

	public override void prepareLevel() {
		base.prepareLevel();

		setOff(0);
		setOff(1);
		setOff(2);

		// The array has 36 entries, one per cell of the 6-by-6 pattern passed to initPattern.
		int[] ary = new int[]{0,1,0,0,1,0,
			1,0,1,1,1,1,
			0,0,0,1,0,1,
			0,1,1,0,1,0,
			0,1,0,0,1,0,
			1,0,0,1,0,1};

		ps = dynamicContent.GetComponent<RedBlockScript>();
		ps.initPattern(6,ref ary,new Inctor2(3,2));
		ps.CreateBGDots();
	}

	public override void onButtonUp (int btnInd)
	{
		base.onButtonUp (btnInd);

		bool ans = false;
		switch (btnInd) {
		case 0:
			ans = ps.move (new Inctor2 (-1, 0));
			break;
		case 1:
			ans = ps.move (new Inctor2 ( 0,-1));
			// Button 1 tries one vertical direction and falls back to the other only if the first
			// move fails.
			if (!ans) {
				ans = ps.move (new Inctor2 ( 0,1));
			}
			break;
		case 2:
			ans = ps.move (new Inctor2 ( 1, 0));
			break;
		}

		if (ans) {
			AtmicAction act = new AtmicAction();
			act.btnInd = btnInd;
			PushAction(act);
			ps.autoPosOverallPos(0.5f);

			if (ps.hasLeftOne ()) {
				setOn (0);
				setOn (1);
				setOn (2);
				checkLevelComplete ();
				// Returning here keeps the restart hint from appearing on the winning move.
				return;
			}
			if (!ps.canMove ()) {
				showRestartHint ();
			}
		}
	}
}

public class RedBlock1 : LevelBase {
	RedBlockScript ps;

	public override void onButtonUp (int btnInd)
	{
		base.onButtonUp (btnInd);
		
		bool ans = false;
		switch (btnInd) {
		case 0:
			ans = ps.move (new Inctor2 (-1, 0));
			break;
		case 1:
			ans = ps.move (new Inctor2 ( 0,-1));
			if (!ans) {
				ans = ps.move (new Inctor2 ( 0,1));
			}
			break;
		case 2:
			ans = ps.move (new Inctor2 ( 1, 0));
			break;
		}
		
		if (ans) {
			AtmicAction act = new AtmicAction();
			act.btnInd = btnInd;
			PushAction(act);
			ps.autoPosOverallPos(0.5f);

			if (ps.hasLeftOne ()) {
				setOn (0);
				setOn (1);
				setOn (2);
				checkLevelComplete ();
				return;
			}
			if (!ps.canMove ()) {
				showRestartHint ();
			}
		}
	}

	public override void prepareLevel() {
		base.prepareLevel();

		setOff(0);
		setOff(1);
		setOff(2);

		int[] ary = new int[]{1,0,0,1,0,
			1,0,1,0,1,
			0,1,1,0,0,
			1,0,0,1,0,
			0,1,0,1,1};

		ps = dynamicContent.GetComponent<RedBlockScript>();
		ps.initPattern(5,ref ary,new Inctor2(2,2));
		ps.CreateBGDots();
	}
}
