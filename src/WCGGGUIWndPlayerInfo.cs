/*
 * A singleton window on the NORMAL layer showing the player's icon, grade icons, level and
 * experience bar. _onWndInitDone builds the icon and grade wrappers and registers for player-param
 * and name-change messages and the resource-change event. These are removed only in _onDiscard, so
 * refreshes also run while the window is hidden. Showing the window or any param/name message
 * redraws all three parts; an experience change redraws only the level and experience. Clicking
 * the icon queues the self-details view.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndPlayerInfo : _AWCGGGUIBasicWnd<WCGGGUIMonoPlayerInfo>
{
    /// <summary>
    /// 单件对象
    /// </summary>
    private static WCGGGUIWndPlayerInfo _g_instance = new WCGGGUIWndPlayerInfo();

    /// <summary>
    /// 玩家头像与VIP显示窗口
    /// </summary>
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon = null;

    /// <summary>
    /// Grade icon wrapper, created only when the mono supplies monoGradeIcon.
    /// </summary>
    private WCGGGUIWndGradeIcon _m_wGradeIcon = null;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndPlayerInfo()
        : base(EALUIWndLayer.NORMAL)
    {
    }

    /// <summary>
    /// 单件对象
    /// </summary>
    public static WCGGGUIWndPlayerInfo instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndPlayerInfo();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Mono即asset资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoPlayerInfo.assetPath; }
    }
    /// <summary>
    /// 控件名
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoPlayerInfo.objName; }
    }

    /// <summary>
    /// 资源配置
    /// </summary>
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// 自定义显示窗口行为
    /// </summary>
    protected override void _onShowWnd()
    {
        this._refreshWindow();
    }

    /// <summary>
    /// 自定义隐藏窗口行为
    /// </summary>
    protected override void _onHideWnd()
    {
    }
    /// <summary>
    /// 内部重置
    /// </summary>
    protected override void _onReset()
    {
        if (null != this._m_wPlayerIcon)
        {
            this._m_wPlayerIcon.resetWnd();
        }

        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.resetWnd();
        }
    }
    /// <summary>
    /// 内部放弃
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != this._m_wPlayerIcon)
        {
            this._m_wPlayerIcon.discard();
        }
        this._m_wPlayerIcon = null;

        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.discard();
        }
        _m_wGradeIcon = null;
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerInfoChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_NAME_CHANGE, this._onPlayerInfoChg);
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerExpChged;
    }
    /// <summary>
    /// UI创建完毕后调用
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.monoPlayerIcon)
        {
            this._m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);
            // Routes icon clicks to _onClickPlayerIconButton.
            this._m_wPlayerIcon.onClickPlayerIcon += this._onClickPlayerIconButton;
        }

        if (null != wnd.monoGradeIcon)
        {
            _m_wGradeIcon = new WCGGGUIWndGradeIcon(wnd.monoGradeIcon);
        }

        // Registered once at init and removed in _onDiscard, not in _onHideWnd.
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerInfoChg);
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_NAME_CHANGE, this._onPlayerInfoChg);

        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerExpChged;
    }

    /// <summary>
    /// 刷新显示窗口内容
    /// </summary>
    private void _refreshWindow()
    {
        this._setPlayerInfo();
        this._refreshGrade();
        this._refreshExpAndLevel();
    }

    /// <summary>
    /// 显示玩家信息
    /// </summary>
    private void _setPlayerInfo()
    {
        if (null != this._m_wPlayerIcon)
        {
            this._m_wPlayerIcon.setSelfInfo();
        }
    }


    

    private void _refreshGrade()
    {
        if (_m_wGradeIcon != null)
        {
            _m_wGradeIcon.setGrades((WCGPlayerInfo)WCGSingleton<WCGPlayerMgr>.instance.playerInfo);
        }
    }
    private void _refreshExpAndLevel()
    {
        // The current level indexes the experience table below.
        long level = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL];

        ALUGUICommon.setLabelTxt(wnd.txtLevel, level);

        long exp = 0;
        // Looks up the experience required for this level. If there is no entry, exp stays 0.
        WCGExplevelRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef(level);


        if (refObj != null)
        {
            exp = refObj.levle_exp;
        }

        // Fill is current exp divided by required exp; 250 of 1000 gives 0.25, and anything above
        // the requirement clamps to 1. A required value of 0 gives a full bar.
        float sliderFloat = exp > 0 ? Mathf.Clamp01(WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.P_EXP) * 1f / exp) : 1;
        ALUGUICommon.setSliderScale(wnd.sldExp, sliderFloat);
        // A required value below 1 shows the translated "#*exp_max" text. Otherwise it shows
        // current/required, e.g. "250/1000".
        ALUGUICommon.setLabelTxt(wnd.txtExp, exp < 1 ? WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*exp_max") : string.Format("{0}/{1}", WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.P_EXP), exp));

    }


    private void _onPlayerInfoChg(params object[] _objs)
    {
        this._refreshWindow();
    }


    private void _onPlayerExpChged(EWCGCurrency _currencyType, long _oldCount, long _newCount)
    {
        // Only P_EXP triggers a redraw; other currencies are ignored. Level changes come through
        // ON_PLAYER_PARAM_CHANGE instead.
        if (_currencyType == EWCGCurrency.P_EXP)
        {
            _refreshExpAndLevel();
        }
    }

    private void _onClickPlayerIconButton()
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueuePlayerSelfDetailsNode());
    }
}
