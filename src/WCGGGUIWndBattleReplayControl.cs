/*
 * Window that shows the replay controls: a war-fog toggle, a play/pause toggle, a speed button
 * with its label, and a return button. Clicks never set state here; they call the shared replay
 * manager, which changes its state and raises onBattleReplayControlChg. The handler for that event
 * then redraws every control from the manager's getters. The window listens to the event only
 * between show and hide, and uses toggle wrappers built once its asset has loaded.
 */
using UnityEngine;

/// <summary>
/// 战斗回放控制界面
/// </summary>
public class WCGGGUIWndBattleReplayControl : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleReplayControl> {
    /// <summary>
    /// Created by the getter below on the first read of instance.
    /// </summary>
    static WCGGGUIWndBattleReplayControl _g_instance;
    public static WCGGGUIWndBattleReplayControl instance {
        get {
            if (WCGGGUIWndBattleReplayControl._g_instance == null) {
                WCGGGUIWndBattleReplayControl._g_instance = new WCGGGUIWndBattleReplayControl();
            }

            return WCGGGUIWndBattleReplayControl._g_instance;
        }
    }

    WCGGGUIWndReplayControlToggle _m_wTgeWarFog;    //-- 战争迷雾开关
    WCGGGUIWndReplayControlToggle _m_wTgePlay;      //-- 是否播放中开关

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndBattleReplayControl() : base(GarvaFen.EALUIWndLayer.NORMAL) {
    }

    protected override string _monoAssetPath {
        get { return WCGGGUIMonoBattleReplayControl.assetPath; }
    }

    protected override string _monoObjName {
        get { return WCGGGUIMonoBattleReplayControl.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// 销毁窗口
    /// </summary>
    protected override void _onDiscard() {
        if (this._m_wTgeWarFog != null) {
            this._m_wTgeWarFog.discard();
        }
        // Cleared after discard, so a later reset or refresh finds no wrapper and skips it through
        // the null checks.
        this._m_wTgeWarFog = null;

        if (this._m_wTgePlay != null) {
            this._m_wTgePlay.discard();
        }
        this._m_wTgePlay = null;
    }

    /// <summary>
    /// 重置窗口
    /// 下次IMono加回来时，根据情况继续使用
    /// </summary>
    protected override void _onReset() {
        if (this._m_wTgeWarFog != null) {
            this._m_wTgeWarFog.resetWnd();
        }

        if (this._m_wTgePlay != null) {
            this._m_wTgePlay.resetWnd();
        }
    }

    /// <summary>
    /// 窗口显示之前，要执行的操作
    /// </summary>
    protected override void _onShowWnd() {
        // Subscribing on show and unsubscribing on hide keeps a hidden window from being redrawn.
        // The refresh right after brings the controls up to date with any changes made while it
        // was hidden.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.onBattleReplayControlChg += this._onBattleReplayControlChg;
        this._refreshWnd();
    }

    /// <summary>
    /// 窗口被影藏之前，要执行的操作
    /// </summary>
    protected override void _onHideWnd() {
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.onBattleReplayControlChg -= this._onBattleReplayControlChg;
    }

    /// <summary>
    /// 窗口初始化成功后，执行的操作
    /// </summary>
    protected override void _onWndInitDone() {
        if (this.wnd == null) {
            return;
        }

        GarvaFen.ALUGUICommon.combineBtnClick(this.wnd.btnReturn, this._onClickReturnButton);
        GarvaFen.ALUGUICommon.combineBtnClick(this.wnd.btnFastFoward, this._onClickFastFowardButton);

        // A toggle wrapper is built only when its component is present, which is why every later
        // use checks it for null first.
        if (this.wnd.monoTgeWarFog != null) {
            this._m_wTgeWarFog = new WCGGGUIWndReplayControlToggle(this.wnd.monoTgeWarFog);
            this._m_wTgeWarFog.clickDelegate += this._onClickTgeWarFog;
        }

        if (this.wnd.monoTgePlay != null) {
            this._m_wTgePlay = new WCGGGUIWndReplayControlToggle(this.wnd.monoTgePlay);
            this._m_wTgePlay.clickDelegate += this._onClickTgePlayMode;
        }
    }

    void _refreshWnd() {
        // Returns while the window is hidden or before its asset has loaded, which also covers an
        // event that arrives in that gap.
        if (this.wnd == null || this.isShow == false) {
            return;
        }

        if (this._m_wTgeWarFog != null) {
            this._m_wTgeWarFog.setSelected(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.hasWarFog);
        }
        if (this._m_wTgePlay != null) {
            this._m_wTgePlay.setSelected(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.isPlaying);
        }

        // The label is the multiplication sign followed by the speed as text, for example "×2" or
        // "×0.5".
        GarvaFen.ALUGUICommon.setLabelTxt(this.wnd.txtFastFoward, "×" + WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.currentSpeed.ToString());
    }

    void _onClickReturnButton(GameObject _go) {
        // Asks for confirmation first: cancel has no action, and only confirm runs the replay
        // scene's back action.
        WCGPMesMgr.instance.showTwoBtnMes(
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*is_confirm_return_replay"),
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*cancel"),
            null,
            WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*confirm"),
            delegate() {
                _ATWCGBasicUIScene<WCGGUISceneReplay>.instance.executeBackAction();
            }
        );
    }

    /// <summary>
    /// 点击速度切换按钮
    /// </summary>
    /// <param name="_go"></param>
    void _onClickFastFowardButton(GameObject _go) {
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.toggleSpeed();
    }

    /// <summary>
    /// 回放控制信息改变
    /// </summary>
    void _onBattleReplayControlChg() {
        this._refreshWnd();
    }

    #region 迷雾和播放开关

    /// <summary>
    /// 切换战争迷雾开关
    /// </summary>
    /// <param name="_isOn"></param>
    void _onClickTgeWarFog(bool _isOn) {
        // The toggle's reported state is ignored; the manager flips its own value, and the refresh
        // that follows sets the toggle to match it.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.toggleWarFog();
    }

    /// <summary>
    /// 切换是否是播放模式开关
    /// </summary>
    /// <param name="_isOn"></param>
    void _onClickTgePlayMode(bool _isOn) {
        // Works the same way for play: togglePlaying starts or pauses the battle, then the event
        // sets the toggle to the manager's value.
        WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.togglePlaying();
    }

    #endregion
}
