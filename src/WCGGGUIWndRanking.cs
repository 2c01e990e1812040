/*
 * Singleton leaderboard window. Showing it registers for the season-ranking message and asks the
 * season manager for the first ranking_show_count entries. When that message arrives,
 * refreshWindow hands the manager's rankList to the grid, which sizes itself to that list. Hiding
 * the window unregisters the handler, so messages that arrive while it is hidden do not refresh
 * it.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 排行榜排行榜显示窗口
/// </summary>
public class WCGGGUIWndRanking : _AWCGGGUIBasicWnd<WCGGGUIMonoRanking>
{
    /// <summary>
    /// The static initializer creates the instance; the getter rebuilds it only if the field was
    /// cleared.
    /// </summary>
    static WCGGGUIWndRanking _g_instance = new WCGGGUIWndRanking();

    WCGGGUIWndRankingItemGrid _m_wRankingGrid; //排行榜窗口

    /// <summary>
    /// The constructor is protected, so instances come from the singleton, and the window sits on
    /// the NORMAL layer.
    /// </summary>
    protected WCGGGUIWndRanking():base(EALUIWndLayer.NORMAL)
    {

    }

    public static WCGGGUIWndRanking instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndRanking();
            }
            return _g_instance;
        }
    }

    #region 基础窗口实现

    /// <summary>
    /// 窗口预设资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoRanking.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoRanking.objName;
        }
    }

    /// <summary>
    /// 实现基础窗口：预设对象资源管理
    /// </summary>
    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    protected override void _onShowWnd()
    {
        // 排行榜发生改变，需要刷新当前页面
        WinMsg.RegisterMsg(WinMsgType.ON_GET_SEASON_RANKING, _onGetSeasonRanking);

        // 显示所有的排行榜
        if (_m_wRankingGrid != null)
        {
            // The handler is registered and the grid shown before the request goes out, so the
            // reply message finds both in place.
            _m_wRankingGrid.showWnd();
        }

        // 获取排行榜数据
        WCGSingleton<WCGSeasonMgr>.instance.reqSeasonRankList(0, WCGSingleton<WCGRefCoreMgr>.instance.general.ranking_show_count);
    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    protected override void _onHideWnd()
    {
        // This mirrors the registration in _onShowWnd. Without it, the handler would keep
        // refreshing the window after it is hidden.
        WinMsg.UnregisterMsg(WinMsgType.ON_GET_SEASON_RANKING, _onGetSeasonRanking);
    }

    /// <summary>
    /// 打开窗口观察者对象
    /// </summary>
    protected override void _onReset()
    {
        if(_m_wRankingGrid!= null)
        {
            _m_wRankingGrid.resetWnd();
        }
    }

    /// <summary>
    /// 丢弃
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wRankingGrid != null)
        {
            _m_wRankingGrid.discard();
        }
        _m_wRankingGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        if(null != wnd.monoGrid)
        {
            // The grid exists only if the prefab wires monoGrid.
            _m_wRankingGrid = new WCGGGUIWndRankingItemGrid(wnd.monoGrid);
        }

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }

    #endregion

    /// <summary>
    /// 刷新窗口
    /// </summary>
    public void refreshWindow()
    {
        if (_m_wRankingGrid != null)
        {
            // The manager's list itself is passed, and the grid keeps that reference.
            _m_wRankingGrid.setItemList(WCGSingleton<WCGSeasonMgr>.instance.rankList);
        }
    }

    #region 成员方法

    #region 响应事件

    /// <summary>
    /// 响应点击事件：点击关闭窗口按钮
    /// </summary>
    /// <param name="_go">点击的按钮</param>
    void _onClickCloseBtn(GameObject _go)
    {
        // Closing goes through the UI queue's Esc rollback.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    /// <summary>
    /// 排行榜发生改变，需要刷新当前页面
    /// </summary>
    /// <param name="_objs"></param>
    void _onGetSeasonRanking(params object[] _objs)
    {
        // The message arguments are ignored; the data is read again from the season manager.
        refreshWindow();
    }

    #endregion

    #region 成员方法
    /// <summary>
    /// 页面滚动控制
    /// </summary>
    public void enableScrollRect(bool _isEnbale)
    {
        // Does nothing until both the prefab and the grid exist.
        if (wnd == null || _m_wRankingGrid == null)
        {
            return;
        }
        _m_wRankingGrid.enableScrollRect(_isEnbale);
    }

    #endregion

    #endregion
}
