using GarvaFen;
using UnityEngine;

/// <summary>
/// 创建自定义房间: the form for a new custom room (match type, map, lowest grade, spectators,
/// equitable match, password); create asks the game server to set the room up with it. It opens
/// on the one-to-one match with its default map.
/// </summary>
public class WCGGGUIWndCustomBattleRoomCreate : _AWCGGGUIBasicWnd<WCGGGUIMonoCustomBattleRoomCreate>
{
    private static WCGGGUIWndCustomBattleRoomCreate _g_instance = new WCGGGUIWndCustomBattleRoomCreate();
    public static WCGGGUIWndCustomBattleRoomCreate instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCustomBattleRoomCreate();
            }
            return _g_instance;
        }
    }

    private WCGGGUICustomBattleRoomSetting _m_rsSetting = null;

    protected WCGGGUIWndCustomBattleRoomCreate() : base(EALUIWndLayer.NORMAL) { }

    protected override string _monoAssetPath { get { return WCGGGUIMonoCustomBattleRoomCreate.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCustomBattleRoomCreate.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        if (null != _m_rsSetting)
        {
            _m_rsSetting.setSetting(EWCGCustomMatchType.ONE_TO_ONE, 0, 0, true, false, string.Empty);
        }
    }

    protected override void _onHideWnd() { }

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
        _m_rsSetting = new WCGGGUICustomBattleRoomSetting(wnd.monoTabList, wnd.monoDungeonGrid, wnd.btnLastGrade, wnd.btnNextGrade,
            wnd.monoGradeIcon, wnd.monoIsCanObTabList, wnd.monoIsEquiteTabList, wnd.inputPassWord);
        ALUGUICommon.combineBtnClick(wnd.btnCreate, _onClickCreate);
    }

    /// <summary>
    /// Picks the map of the dungeon (one of the current match type's).
    /// </summary>
    public void selectCustomBattle(long _dungeonId)
    {
        if (null == _m_rsSetting)
        {
            return;
        }
        _m_rsSetting.selectCustomBattle(_dungeonId);
    }

    /// <summary>
    /// Asks the game server for the room; nothing is sent before a map is picked.
    /// </summary>
    public void createRoom()
    {
        if (null == _m_rsSetting || 0 == _m_rsSetting.dungeonId)
        {
            return;
        }
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_008_CustomGameOp.make_008_001_ReqSetupCustomTeam(
            _m_rsSetting.dungeonId, _m_rsSetting.matchType, _m_rsSetting.minGrade, _m_rsSetting.password, _m_rsSetting.isCanOb, _m_rsSetting.isEquite));
    }

    private void _onClickCreate(GameObject _go)
    {
        createRoom();
    }
}
