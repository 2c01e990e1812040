using UnityEngine;

/// <summary>
/// 功能禁用的基础类
/// </summary>
public class WCGGGUIMonoCommonRechargeJudgeDisableMono : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Hides the object at Start when recharge is disabled; it is not checked again afterwards.
        if(!WCGSingleton<WCGGame>.instance.mainCamera.isEnableRechargeFunction)
        {
            GarvaFen.ALUGUICommon.setGameObjDisable(this.gameObject);
        }
    }
}
