/*
 * Routes main menu button clicks to handlers held by the WCGMainBtnMgr singleton.
 * WCGGUIMonoMainBtn hooks its Btn on Start and sends its target view type and judge flag.
 * OnBtnClickByCustom serves other buttons that open a custom window, passing three flags and a
 * combined path. The two SetBtnClickedEvent overloads are chosen by delegate type.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using GarvaFen;

//  ===================注册组件类
public class WCGMainBtnMgr : WCGSingleton<WCGMainBtnMgr>
{
    private Action<EWCGUIViewType, bool> onBtnClickedEvent;

    private Action<bool, bool, bool, string> onBtnClickedByCustomEvent; // 其他类型的主菜单打开界面的按钮

    public void OnBtnClick(EWCGUIViewType _type, bool _isNeedJudgeViewEnterEnable)
    {
        if (onBtnClickedEvent != null)
        {
            onBtnClickedEvent(_type, _isNeedJudgeViewEnterEnable);
        }
    }

    public void SetBtnClickedEvent(Action<EWCGUIViewType, bool> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.onBtnClickedEvent = ac;
    }

    public void OnBtnClickByCustom(bool _isCanRollBackQuit, bool _needAutoRemove, bool _isDoLastNodeEnter, string _monoAssetPath, string _monoObjName)
    {
        if (onBtnClickedByCustomEvent != null)
        {
            // The asset path and object name are joined with "|", so "ui/shop" and "ShopWnd" give
            // "ui/shop|ShopWnd" and the handler receives one string.
            onBtnClickedByCustomEvent(_isCanRollBackQuit, _needAutoRemove, _isDoLastNodeEnter, _monoAssetPath + "|" + _monoObjName);
        }
    }

    public void SetBtnClickedEvent(Action<bool, bool, bool, string> ac)
    {
        if (ac == null)
        {
            return;
        }
        this.onBtnClickedByCustomEvent = ac;
    }
}




public class WCGGUIMonoMainBtn : _AALBasicUIWndMono
{
    public EWCGUIViewType GoToViewType;
    public bool IsNeedJudgeViewEnterEnable = false;

    public GameObject Btn;

    void Start()
    {
        ALUGUICommon.combineBtnClick(Btn, _onClickBtn);
    }

    protected void _onClickBtn(GameObject _go)
    {
        WCGSingleton<WCGMainBtnMgr>.instance.OnBtnClick(GoToViewType, IsNeedJudgeViewEnterEnable);
    }

}
