using UnityEngine;
using GarvaFen;

/// <summary>
/// 功能禁用的基础类
/// </summary>
public class WCGGGUIMonoCommonFunctionDisableMono : MonoBehaviour
{
    // 功能Id
    public int     functionId;

    // Use this for initialization
    void Start()
    {
        // Checked once at Start, so a later change of the function config does not hide or show
        // this object again.
        if (!WCGSingleton<WCGPHPGameFunctionConfigMgr>.instance.isEnable(functionId))
        {
            ALUGUICommon.setGameObjDisable(this.gameObject);
        }
    }
}
