using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGPGUIWndStartGame : _AWCGGGUIBasicWnd<WCGPGUIMonoStartGame>
{
    private static WCGPGUIWndStartGame _g_instance = new WCGPGUIWndStartGame();

    protected WCGPGUIWndStartGame()
        : base(EALUIWndLayer.NORMAL)
    {
    }

    /// <summary>
    /// 单件对象
    /// </summary>
    public static WCGPGUIWndStartGame instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGPGUIWndStartGame();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGPGUIMonoStartGame.assetPath; }
    }
    protected override string _monoObjName
    {
        get { return WCGPGUIMonoStartGame.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
    }
    protected override void _onDiscard()
    {
    }
    protected override void _onWndInitDone()
    {
        // Buttons are bound once when the UI is created, and this.wnd is used without a null
        // check.
        ALUGUICommon.combineBtnClick(this.wnd.btnStart, this._onClickStartBtn);
        ALUGUICommon.combineBtnClick(this.wnd.btnChange, this._onClickChangeBtn);
        ALUGUICommon.combineBtnClick(this.wnd.btnNotice, this._onClickNoticeBtn);
        ALUGUICommon.combineBtnClick(this.wnd.btnRight, this._onClickRightBtn);
    }


    private void _onClickStartBtn(GameObject _go)
    {
        // Only logs through Debug.LogError; no other action is taken.
        Debug.LogError("开始游戏按钮");
    }

    private void _onClickChangeBtn(GameObject _go)
    {
        Debug.LogError("切换账号按钮");
    }

    private void _onClickNoticeBtn(GameObject _go)
    {
        Debug.LogError("公告按钮");
    }
    private void _onClickRightBtn(GameObject _go)
    {
        Debug.LogError("版权协议");
    }


}
