/*
 * Lets the host edit the current room's settings in a window on the addition layer. setRoomInfo
 * caches the settings in fields, because the form exists only after the window loads. On show, or
 * at once if the window already shows, the cache is pushed into the room settings form. Confirm
 * reads the form back, asks the room manager to configure the room and steps the UI queue back;
 * return and close only step back.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 修改自定义房间: the host's form for the settings of the room the team is in, opened on the
/// room's current settings; confirm sends the new settings to the game server and closes it.
/// </summary>
public class WCGGGUIWndCustomBattleRoomChange : _AWCGGGUIBasicWnd<WCGGGUIMonoCustomBattleRoomChange>
{
    private static WCGGGUIWndCustomBattleRoomChange _g_instance = new WCGGGUIWndCustomBattleRoomChange();
    public static WCGGGUIWndCustomBattleRoomChange instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCustomBattleRoomChange();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Built at init from the window's parts and null until then, which both _showSetting and
    /// confirm check.
    /// </summary>
    private WCGGGUICustomBattleRoomSetting _m_rsSetting = null;

    // The settings to show, kept until the window has loaded.
    private EWCGCustomMatchType _m_eMatchType = EWCGCustomMatchType.NONE;
    /// <summary>
    /// 0 means no map; confirm sends nothing while the form's map id is 0.
    /// </summary>
    private long _m_lDungeonId = 0;
    /// <summary>
    /// Kept as a grade id rather than the grade object; a null grade becomes 0.
    /// </summary>
    private long _m_lMinGradeId = 0;
    private bool _m_bIsCanOb = false;
    private bool _m_bIsEquite = false;
    private string _m_sPassword = string.Empty;

    protected WCGGGUIWndCustomBattleRoomChange() : base(EALUIWndLayer.ADDITION) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoCustomBattleRoomChange.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCustomBattleRoomChange.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        _showSetting();
    }

    protected override void _onHideWnd() { }

    /// <summary>
    /// Reset clears only the form; the cached values stay, so the next show refills the form with
    /// them.
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_rsSetting)
        {
            _m_rsSetting.reset();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_rsSetting)
        {
            _m_rsSetting.discard();
        }
        _m_rsSetting = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // Built from the same settings form class and kinds of parts as the create window, so
        // editing and creating behave the same.
        _m_rsSetting = new WCGGGUICustomBattleRoomSetting(wnd.monoTabList, wnd.monoDungeonGrid, wnd.btnLastGrade, wnd.btnNextGrade,
            wnd.monoGradeIcon, wnd.monoIsCanObTabList, wnd.monoIsEquiteTabList, wnd.inputPassWord);
        ALUGUICommon.combineBtnClick(wnd.btnConfirm, _onClickConfirm);
        ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickClose);
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
    }

    /// <summary>
    /// The room's current settings, shown when the window shows (at once when it shows already).
    /// </summary>
    public void setRoomInfo(EWCGCustomMatchType _matchType, long _dungeonId, WCGGradesRefObj _minGrade, bool _isCanOb, bool _isEquite, string _password)
    {
        _m_eMatchType = _matchType;
        _m_lDungeonId = _dungeonId;
        _m_lMinGradeId = null == _minGrade ? 0 : _minGrade.id;
        _m_bIsCanOb = _isCanOb;
        _m_bIsEquite = _isEquite;
        _m_sPassword = _password;
        // Before the window shows, the values wait for _onShowWnd; while it shows they are applied
        // now, since no further show call follows.
        if (isShow)
        {
            _showSetting();
        }
    }

    private void _showSetting()
    {
        if (null == _m_rsSetting)
        {
            return;
        }
        // Pushes all six cached values; from then on the form holds what the host edits.
        _m_rsSetting.setSetting(_m_eMatchType, _m_lDungeonId, _m_lMinGradeId, _m_bIsCanOb, _m_bIsEquite, _m_sPassword);
    }

    private void _onClickConfirm(GameObject _go)
    {
        // Without a picked map nothing is sent and the window stays open.
        if (null == _m_rsSetting || 0 == _m_rsSetting.dungeonId)
        {
            return;
        }
        // Sends what the form shows now, not the cached values. The match type is not part of this
        // request.
        WCGSingleton<WCGCustomBattleRoomMgr>.instance.reqConfigCustomRoom(_m_rsSetting.dungeonId, _m_rsSetting.minGrade,
            _m_rsSetting.password, _m_rsSetting.isCanOb, _m_rsSetting.isEquite);
        // Steps back right after sending, without waiting for a reply.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    private void _onClickClose(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
