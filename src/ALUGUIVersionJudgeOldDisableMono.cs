/*
 * Disables its GameObject at start when the running version is newer than the configured number.
 */
using UnityEngine;

public class ALUGUIVersionJudgeOldDisableMono : MonoBehaviour {

    public int needMinVersionNum;

    // Use this for initialization
    void Start()
    {
        if (needMinVersionNum < GarvaFen._AALMonoMain.instance.curVersionNum) {
            GarvaFen.ALUGUICommon.setGameObjDisable(gameObject);
        }
    }
}
