/// <summary>
/// A level skeleton in which all three lights start off and the button cases do nothing. Because
/// checkValues returns false, the lights are never switched on and checkLevelComplete is never
/// reached.
/// </summary>
public class TemplateLevel : LevelBase {

    void Update() {
        if (LevelManager.self.curLevelBase != this) return;
    }

    public override void onButtonUp(int btnInd) {
        base.onButtonUp(btnInd);
        switch (btnInd) {
            case 0: break;
            case 1: break;
            case 2: break;
        }
        if (checkValues()) {
            setOn(0);
            setOn(1);
            setOn(2);
            checkLevelComplete();
        }
    }

    public override void prepareLevel() {
        base.prepareLevel();
        setOff(0);
        setOff(1);
        setOff(2);
    }

    bool checkValues() {
        return false;
    }
}
