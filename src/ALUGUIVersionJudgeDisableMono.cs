/*
 * Disables its GameObject at start when the configured minimum version exceeds the running
 * version.
 */
using UnityEngine;

public class ALUGUIVersionJudgeDisableMono : MonoBehaviour {

    public int needMinVersionNum;

    // Use this for initialization
    void Start()
    {
        if (needMinVersionNum > GarvaFen._AALMonoMain.instance.curVersionNum) {
            GarvaFen.ALUGUICommon.setGameObjDisable(gameObject);
        }
    }
}
