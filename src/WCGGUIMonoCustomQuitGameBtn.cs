/*
 * Hooks a button on Awake that asks for confirmation in a two-button dialog with translated texts.
 * It calls the SDK data manager's logout only on confirm; cancel has no callback.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 这个意思是 这个按钮 可以在版本兼容性的时候自动消失
/// </summary>
public class WCGGUIMonoCustomQuitGameBtn : ALUGUIVersionJudgeDisableMono
{
    public GameObject Btn;

    void Awake()
    {
        ALUGUICommon.combineBtnClick(Btn, _onClickBtn);
        // Sets the minimum version field of the version-judging base class.
        needMinVersionNum = 1000003;
    }

    protected void _onClickBtn(GameObject _go)
    {
        WCGPMesMgr.instance.showTwoBtnMes(
          WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*logouttip")
          , WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*oklogout")
          , () =>
          {
              WCGSingleton<WCGSDKDataMgr>.instance.logout();
          }
          , WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancellogout")
          , null
        );
    }
}
