/*
 * Runs the battle preparation (loading) window. On init it builds sub-windows for the player's and
 * enemy's opponent grids, a loading tip and a map texture. showWnd fills them from the preparation
 * scene's camp and map data and starts a loop of loading tips. Per-player progress and match-info
 * changes are routed by UID to the matching item in either grid. A mono task pushes the stage's
 * total load progress into the slider every frame while the window is shown. _m_lOpSerialize is a
 * counter raised on reset, on discard and on every tip restart, and the tip task receives both its
 * starting value and a getter for the current one.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// 战斗预加载信息窗口类
/// </summary>
public class WCGGGUIWndBattlePreparation : _AWCGGGUIBasicWnd<WCGGGUIMonoBattlePreparation>
{
    private static WCGGGUIWndBattlePreparation _g_instance = new WCGGGUIWndBattlePreparation();

    /// <summary>
    /// Grid showing the player's own camp. It is created only if the prefab provides monoSelfGrid.
    /// </summary>
    private WCGGGUIWndOpponentGrid _m_wLeftSubWnd;

    /// <summary>
    /// Grid showing the enemy camp. It is created only if the prefab provides monoEnemyGrid.
    /// </summary>
    private WCGGGUIWndOpponentGrid _m_wRightSubWnd;

    private WCGGGUIWndLoadingTip _m_wLoadingTipWnd;

    /// <summary>
    /// Operation serial. It is incremented whenever the tip loop must be restarted or invalidated.
    /// </summary>
    private long _m_lOpSerialize;

    private bool _m_bStarShowTip;

    private WCGGuiWndTexture _m_wMapImage;


    protected WCGGGUIWndBattlePreparation()
        : base(GarvaFen.EALUIWndLayer.ADDITION)
    {

    }

    public static WCGGGUIWndBattlePreparation instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndBattlePreparation();
            }
            return _g_instance;
        }
    }

    public long opSerialize
    {
        get { return _m_lOpSerialize; }
    }

    public bool isStartShowTip 
    {
        get { return _m_bStarShowTip; }
    }

    public bool isReconnection { get; set; }
    
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattlePreparation.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattlePreparation.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// The match event is subscribed on show and unsubscribed on hide, so handlers do not pile up
    /// across shows.
    /// </summary>
    protected override void _onShowWnd()
    {
        WCGMatchMgr.instance.onMatchPlayerInfoChg += _onMatchPlayerInfoChg;

        if (_m_wMapImage != null)
        {
            _m_wMapImage.showWnd();
        }
    }

    protected override void _onHideWnd()
    {
        WCGMatchMgr.instance.onMatchPlayerInfoChg -= _onMatchPlayerInfoChg;
    }

    /// <summary>
    /// Grids are discarded but their references kept, the tip window is only reset, and the map
    /// texture is released. Raising the serial makes the running tip loop's serial out of date.
    /// </summary>
    protected override void _onReset()
    {
        if(_m_wLeftSubWnd != null)
        {
            _m_wLeftSubWnd.discard();
        }
        if (_m_wRightSubWnd != null)
        {
            _m_wRightSubWnd.discard();
        }
        if(_m_wLoadingTipWnd != null)
        {
            _m_wLoadingTipWnd.resetWnd();
        }
        if (_m_wMapImage != null)
        {
            _m_wMapImage.discardTexture();
        }
        _m_bStarShowTip = false;
        ++_m_lOpSerialize;
    }
    /// <summary>
    /// Unlike reset, discard also nulls every sub-window, so they are rebuilt only by the next
    /// init.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wLeftSubWnd != null)
        {
            _m_wLeftSubWnd.discard();
        }
        _m_wLeftSubWnd = null;
        if(_m_wRightSubWnd != null)
        {
            _m_wRightSubWnd.discard();
        }
        _m_wRightSubWnd = null;
        if(_m_wLoadingTipWnd != null)
        {
            _m_wLoadingTipWnd.discard();
        }
        _m_wLoadingTipWnd = null;

        if (_m_wMapImage != null)
        {
            _m_wMapImage.discard();
        }
        _m_wMapImage = null;
        _m_bStarShowTip = false;
        ++_m_lOpSerialize;
    }
    /// <summary>
    /// Each sub-window is created only when its prefab part exists. All later uses check for null
    /// for this reason.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if(null != wnd.monoSelfGrid)
        {
            _m_wLeftSubWnd = new WCGGGUIWndOpponentGrid(wnd.monoSelfGrid);
        }
        if (null != wnd.monoEnemyGrid)
        {
            _m_wRightSubWnd = new WCGGGUIWndOpponentGrid(wnd.monoEnemyGrid);
        }
        if(wnd.monoLoadingTip != null)
        {
            _m_wLoadingTipWnd = new WCGGGUIWndLoadingTip(wnd.monoLoadingTip);
        }
        if (null != wnd.imgMap)
        {
            _m_wMapImage = new WCGGuiWndTexture(wnd.imgMap);
        }
            

        _m_bStarShowTip = false;

        if (wnd.processSlider != null)
        {
            // The progress bar starts empty until setPreLoadProcess scales it.
            ALUGUICommon.setSliderTransScale(wnd.processSlider, 0);
        }
        
    }

    /// <summary>
    /// Data comes from the preparation scene singleton. A missing camp or map leaves that part
    /// untouched, and ready tags are hidden after filling.
    /// </summary>
    public void showWnd(bool _isReconnect)
    {
        WCGMatchCampPlayerData selfCamp = WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.selfCamp;
        WCGMatchCampPlayerData enemyCamp = WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.enemyCamp;
        WCGMapRefObj mapRefObj = WCGSingleton<WCGGGUIAddSceneBattlePreparation>.instance.mapRefObj;
        if (_m_wLeftSubWnd != null && selfCamp != null)
        {
            _m_wLeftSubWnd.setItemsList(selfCamp.playerList, true, _isReconnect);
            _m_wLeftSubWnd.hideAllReadyTag();
        }
        if (_m_wRightSubWnd != null && enemyCamp != null)
        {
            _m_wRightSubWnd.setItemsList(enemyCamp.playerList, true, _isReconnect);
            _m_wRightSubWnd.hideAllReadyTag();
        }
        
        if (_m_wMapImage != null && mapRefObj != null)
        {
            _m_wMapImage.setTexture(mapRefObj.tex_sandtable);
        }

        _showLoadingTip();
    }

    /// <summary>
    /// An unknown UID is silently ignored.
    /// </summary>
    public void setLoadingProgress(long _uid, float _progress)
    {
        WCGGGUIWndOpponentItem item = _getOpponentItem(_uid);
        if(item != null)
        {
            item.setLoadingProgress(_progress);
        }
    }

    /// <summary>
    /// The left grid is searched before the right, and the first UID match wins.
    /// </summary>
    private WCGGGUIWndOpponentItem _getOpponentItem(long _uid)
    {
        WCGGGUIWndOpponentItem item = _getOpponentFromGrid(_m_wLeftSubWnd, _uid);
        if(item != null)
        {
            return item;
        }
        item = _getOpponentFromGrid(_m_wRightSubWnd, _uid);
        if(item != null)
        {
            return item;
        }
        return null;
    }

    /// <summary>
    /// Null items and items without a player are skipped. A null grid or list yields null.
    /// </summary>
    private WCGGGUIWndOpponentItem _getOpponentFromGrid(WCGGGUIWndOpponentGrid _grid, long _uid)
    {
        if(_grid != null && _grid.ItemList != null)
        {
            WCGGGUIWndOpponentItem opponentItem = null;
            for (int i = 0; i < _grid.ItemList.Count; i++)
            {
                opponentItem = _grid.ItemList[i];
                if (opponentItem == null || opponentItem.player == null)
                {
                    continue;
                }
                if (opponentItem.player.UID == _uid)
                {
                    return opponentItem;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The task re-queues itself each frame until the window is hidden.
    /// </summary>
    public void startRefreshPreLoadProcess()
    {
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskSetPreLoadProcess(this));
    }

    #region playAnimation
    public void showVSInfo(System.Action _doneDelegate)
    {
        _setTriggerEvent("vs");
        if (_doneDelegate != null)
        {
            // The callback delay is wnd.vsInfoDurationTime when positive, otherwise 4. For
            // example, a duration of 0 gives 4.
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneDelegate), (null != wnd && wnd.vsInfoDurationTime > 0) ? wnd.vsInfoDurationTime : 4);
        }
    }

    public void showTimeCount(int _secLeft, System.Action _doneDelegate = null)
    {
        // The trigger name embeds the seconds, so 3 gives "time_3". The delay falls back to 4 the
        // same way.
        _setTriggerEvent("time_" + _secLeft);
        if (_doneDelegate != null)
        {
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneDelegate), (null != wnd && wnd.countTimeDurationTime > 0) ? wnd.countTimeDurationTime : 4);
        }
    }

    private void _setTriggerEvent(string _eventStr)
    {
        if (null == wnd || wnd.anim == null)
        {
            return;
        }
        wnd.anim.SetTrigger(_eventStr);
    }
    #endregion

    /// <summary>
    /// Only the first matching item in each grid is updated, then the loop breaks.
    /// </summary>
    private void _onMatchPlayerInfoChg(WCGTeamMemberInfo _player)
    {
        if (_player == null)
        {
            return;
        }
        WCGGGUIWndOpponentItem opponentItem = null;
        if(_m_wLeftSubWnd != null)
        {
            for (int i = 0; i < _m_wLeftSubWnd.ItemList.Count; i++)
            {
                opponentItem = _m_wLeftSubWnd.ItemList[i];
                if (opponentItem == null || opponentItem.player == null)
                {
                    continue;
                }
                if (opponentItem.player.UID == _player.UID)
                {
                    opponentItem.setOpponentItem(_player, false, false);
                    break;
                }
            }
        }
        if(_m_wRightSubWnd != null)
        {
            for (int i = 0; i < _m_wRightSubWnd.ItemList.Count; i++)
            {
                opponentItem = _m_wRightSubWnd.ItemList[i];
                if (opponentItem == null || opponentItem.player == null)
                {
                    continue;
                }
                if (opponentItem.player.UID == _player.UID)
                {
                    opponentItem.setOpponentItem(_player, false, false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The serial is raised before the task is built, so the new task starts with the current
    /// value. The task gets a stop condition (no UI, or hidden), the tip window, a getter for the
    /// current serial, and this method as its restart callback.
    /// </summary>
    private void _showLoadingTip()
    {
        ++_m_lOpSerialize;
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskLoopShowLoadingTip(()=>
        {
            return null == wnd || !this.isShow;
        }, _m_lOpSerialize , _m_wLoadingTipWnd, ()=>
        {
            return _m_lOpSerialize;
        }
        ,_showLoadingTip));
    }

    public void setPreLoadProcess(float _process)
    {
        if (null != wnd)
        {
            // Progress is clamped to 0..1, so 1.3 shows as full.
            GarvaFen.ALUGUICommon.setSliderTransScale(wnd.processSlider, Mathf.Clamp01(_process));
        }
    }
    #region fatherClass
    /// <summary>
    /// A per-frame task that copies the stage's total load progress into the preparation window's
    /// slider.
    /// </summary>
    protected class WCGMonoTaskSetPreLoadProcess : _IALBaseMonoTask
    {
        private WCGGGUIWndBattlePreparation _m_wPreparationWnd;

        public WCGMonoTaskSetPreLoadProcess(WCGGGUIWndBattlePreparation _preparation)
            : base()
        {
            _m_wPreparationWnd = _preparation;
        }

        public void deal()
        {
            // Once the window is hidden or gone, the task is not re-added and the loop ends. A
            // missing stage skips the update but keeps looping.
            if (_m_wPreparationWnd != null && _m_wPreparationWnd.isShow)
            {
                if (_AWCGGStageBattle.instance != null)
                {
                    _m_wPreparationWnd.setPreLoadProcess(_AWCGGStageBattle.instance.totalLoadProcess);
                }
                ALMonoTaskMgr.instance.addNextFrameTask(this);
            }
        }

    }
    #endregion
}
