/*
 * A tutorial level in which each press flips the light for that button and then checks whether the
 * level is complete.
 */
using UnityEngine;

public class Tutorial1 : LevelBase {

    public override void prepareLevel() {
        setOffAll();
        base.prepareLevel();
    }

    public override void onButtonUp(int btnInd) {
        flip(btnInd);
        checkLevelComplete();
    }
}
