/*
 * Shows the daily first-win reward window, a singleton full window on the normal layer that lists
 * the reward items for the player's level and toggles objects tied to each state. Showing it
 * subscribes to the time-refresh manager's AcFirstWinRewardChg event and draws the data once, and
 * hiding it unsubscribes. The get button only sends a fetch request, so the display changes only
 * when that event fires. A REWARDED state then closes the window through the UI queue rollback.
 */
using GarvaFen;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 每日首胜信息 Wnd
/// </summary>
public class WCGGGUIWndDailyFirstVictory : _AWCGGGUIBasicWnd<WCGGGUIMonoDailyFirstVictory>
{
    /// <summary>
    /// Created when the type is initialized; the getter below rebuilds it only if the field has
    /// become null.
    /// </summary>
    static WCGGGUIWndDailyFirstVictory _g_instance = new WCGGGUIWndDailyFirstVictory();
    public static WCGGGUIWndDailyFirstVictory instance
    {
        get
        {
            if (null == _g_instance)
                _g_instance = new WCGGGUIWndDailyFirstVictory();
            return _g_instance;
        }
    }

    protected WCGGGUIWndDailyFirstVictory() : base(GarvaFen.EALUIWndLayer.NORMAL) { }

    /// <summary>
    /// 奖励列表窗体
    /// </summary>
    WCGGGUIWndTaskRewardGrid _m_wGridWnd;
    /// <summary>
    /// 每日首胜奖励对应的等级Id
    /// </summary>
    long _m_lMyFirstDailyVictoryRewardId;

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoDailyFirstVictory.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoDailyFirstVictory.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// 显示时
    /// </summary>
    protected override void _onShowWnd()
    {
        // Subscribed here and removed in _onHideWnd, so the handler runs only while the window is
        // shown; the direct _showData call covers the state before any event arrives.
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.AcFirstWinRewardChg += _refreshStateWhenShow;
        _showData();
    }
    /// <summary>
    /// 隐藏时
    /// </summary>
    protected override void _onHideWnd()
    {
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.AcFirstWinRewardChg -= _refreshStateWhenShow;
    }
    /// <summary>
    /// 重置时
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_wGridWnd)
            _m_wGridWnd.resetWnd();
    }
    /// <summary>
    /// 被回收时
    /// </summary>
    protected override void _onDiscard()
    {
        // Unlike _onReset, which only resets the grid, discarding releases the grid and drops the
        // reference, so the next init builds a new one.
        if (null != _m_wGridWnd)
            _m_wGridWnd.discard();
        _m_wGridWnd = null;
    }
    /// <summary>
    /// 链接成功时
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        // Without a grid mono the field stays null, and _showData then returns before touching
        // anything, including the state objects.
        if (null != wnd.monoGrid)
            _m_wGridWnd = new WCGGGUIWndTaskRewardGrid(wnd.monoGrid);

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        ALUGUICommon.combineBtnClick(wnd.btnGet, _onClickGetRewardBtn);

        _m_lMyFirstDailyVictoryRewardId = 0;
    }

    /// <summary>
    /// 刷新状态 当呈现时
    /// </summary>
    void _refreshStateWhenShow()
    {
        TimeRefreshDailyFirstWinStateInfo _dailyInfo = WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyFirstWinInfo;
        // When the state has become REWARDED, the window rolls back the same way as the close
        // button; the data is still redrawn afterward.
        if (null != _dailyInfo && EWCGDailyFirstWinState.REWARDED == _dailyInfo.State)
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();

        _showData();
    }

    /// <summary>
    /// 显示数据
    /// </summary>
    void _showData()
    {
        if (null == _m_wGridWnd)
            return;

        TimeRefreshDailyFirstWinStateInfo _dailyInfo = WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyFirstWinInfo;
        if (null == _dailyInfo)
            return;

        // The level from the daily info is the key into the experience level table, and that row
        // names the reward id to expand into items; if no row matches, the item grid keeps its
        // previous contents.
        _m_lMyFirstDailyVictoryRewardId = _dailyInfo.Level;
        WCGExplevelRefObj _expRef = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef(_m_lMyFirstDailyVictoryRewardId);
        if (null != _expRef)
        {
            List<ItemShowData> _itemList = new List<ItemShowData>();
            ItemShowData.findItemList(_expRef.daily_first_win_reward_id, _itemList);

            _m_wGridWnd.setItemList(false, _itemList.ToArray());
        }

        if (null != wnd.goStateShowList)
        {
            // Each entry is enabled exactly when its state equals the current one, so with entries
            // for two states only the matching entry stays visible.
            for (int i = 0; i < wnd.goStateShowList.Count; i++)
                ALUGUICommon.setGameObjEnable(wnd.goStateShowList[i].goShow, wnd.goStateShowList[i].state == _dailyInfo.State);
        }
    }

    void _onClickCloseBtn(UnityEngine.GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    void _onClickGetRewardBtn(UnityEngine.GameObject _go)
    {
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.ReqFetchDailyFirstWinReward();
    }
}
