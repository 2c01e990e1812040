/*
 * Drives the arena battle-select window as a singleton. Once its mono view loads, it binds the
 * return and custom battle buttons and wraps each fight button and the multi-fight panel in child
 * window objects. Reset and discard are passed on to those children. A matching-type click from a
 * child acts only for LABER_1VS1, rolling back the UI queue and sending a start-match request. The
 * custom battle button opens either the ready view or the room list, depending on whether the
 * player already has camps.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 竞技场玩家对战界面
/// </summary> 
public class WCGGGUIWndArenaFight : _AWCGGGUIBasicWnd<WCGGGUIMonoArenaFight>
{
    #region 属性(private->public get-only)
    #endregion

    #region 属性 访问器(public)
    #endregion

    #region 字段
    private static WCGGGUIWndArenaFight _g_instance = new WCGGGUIWndArenaFight();
    private List<WCGGGUIWndMatchDungeon> _m_lDungeonItemList;
    private WCGGGUIWndMatchMulti _m_wTeamDungeon;
    #endregion

    #region 构造方法
    protected WCGGGUIWndArenaFight()
        : base(EALUIWndLayer.NORMAL)
    {
    }
    #endregion

    #region 静态方法
    /// <summary>
    /// The field is created eagerly, so the null branch only runs if the field has later been set
    /// to null.
    /// </summary>
    public static WCGGGUIWndArenaFight instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndArenaFight();
            }
            return _g_instance;
        }
    }
    #endregion

    #region 重载方法(protected)
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoArenaFight.assetPath;
        }
    }
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoArenaFight.objName;
        }
    }
    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }
    protected override void _onShowWnd()
    {
        _refreshWindow();
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        if (_m_lDungeonItemList != null)
        {
            for (int i = 0; i < _m_lDungeonItemList.Count; ++i)
            {
                _m_lDungeonItemList[i].resetWnd();
            }
        }
        if (_m_wTeamDungeon != null)
        {
            _m_wTeamDungeon.resetWnd();
        }
    }
    /// <summary>
    /// Unlike reset, discard empties the list and drops the team panel, so a later reset finds no
    /// children to reach.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_lDungeonItemList != null)
        {
            for (int i = 0; i < _m_lDungeonItemList.Count; ++i)
            {
                _m_lDungeonItemList[i].discard();
            }
            _m_lDungeonItemList.Clear();
        }
        if (_m_wTeamDungeon != null)
        {
            _m_wTeamDungeon.discard();
        }
        _m_wTeamDungeon = null;
    }
    // 窗口加载完毕
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.btnReturn, _onClickReturnBtn);
        ALUGUICommon.combineBtnClick(wnd.customBattleBtn, _onClickCustomBattleBtn);
        // The list is created even when btnFightList is null, so reset and discard can loop over
        // it. If wnd is null the method returns first and the list stays null, which those methods
        // check for.
        _m_lDungeonItemList = new List<WCGGGUIWndMatchDungeon>();
        if (wnd.btnFightList != null)
        {
            WCGGGUIWndMatchDungeon tempWnd = null;
            WCGGGUIMonoMatchDungeon tempMono = null;
            for (int i = 0; i < wnd.btnFightList.Count; ++i)
            {
                tempMono = wnd.btnFightList[i];
                // Null slots are skipped, so indexes in the child list need not match btnFightList
                // indexes.
                if (tempMono == null)
                {
                    continue;
                }
                tempWnd = new WCGGGUIWndMatchDungeon(tempMono);
                tempWnd.clickDelegate += _onClickSelectButton;
                _m_lDungeonItemList.Add(tempWnd);
            }
        }
        if (wnd.monoMultiFight != null)
        {
            _m_wTeamDungeon = new WCGGGUIWndMatchMulti(wnd.monoMultiFight);
        }
    }
    #endregion

    #region 方法
    // 刷新界面
    private void _refreshWindow()
    {

    }
    private void _onClickReturnBtn(GameObject _go)
    {
        // 返回
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
    /// <summary>
    /// Only LABER_1VS1 is handled; any other matching type reported by a child does nothing.
    /// </summary>
    private void _onClickSelectButton(EWCGMatchingType _matchType)
    {
        // 请求匹配
        if (_matchType == EWCGMatchingType.LABER_1VS1)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_001_ReqStartNormalMatch(_matchType));
        }
    }
    /// <summary>
    /// If camps exist but the ready view cannot be entered, neither branch runs, because the second
    /// test needs an empty camp list. Likewise, nothing happens for an empty list when the room
    /// list is blocked.
    /// </summary>
    private void _onClickCustomBattleBtn(GameObject _go)
    {
        // 如果是已经在自定义对战阵营中，并且可以跳转
        if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList.Count > 0 && _checkClickEnable(EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_READY))
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueCustomBattleReadyNode());
        }
        // 如果不在自定义对战，并且可以跳转自定义对战房间列表
        else if (WCGSingleton<WCGCustomBattleTeamMemberMgr>.instance.campList.Count == 0 && _checkClickEnable(EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_ROOM_LIST))
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_ROOM_LIST));
        }
    }
    /// <summary>
    /// Delegates to the main stage's per-view entry check for the given view type.
    /// </summary>
    private bool _checkClickEnable(EWCGUIViewType _wndType)
    {
        return WCGGStageMain.instance.judgeViewEnterEnable(_wndType);
    }
    #endregion
}
