using UnityEngine;

/// <summary>
/// Refuses taps on this object (ALUGUIEventTriggerListener checks it) while the client's version
/// is below needMinVersionNum.
/// </summary>
public class ALUGUIClickVersionJudgeMono : MonoBehaviour {

    public int needMinVersionNum;
}
