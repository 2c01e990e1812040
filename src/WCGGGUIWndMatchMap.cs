/*
 * Drives the matched-map window. On show it subscribes to the match manager's voice and
 * player-info events, shows the map image, and fills in the map name and sand-table texture from
 * the manager's current map. The loading-tip cycle starts at most once per reset, and only after
 * the self camp's own player is ready; readiness is rechecked on each player-info or voice change.
 * An int op serial ties the running WCGMonoTaskLoopShowLoadingTip to the window, so bumping it on
 * refresh, reset or discard makes the queued task stop.
 */
using UnityEngine;

using GarvaFen;

public class WCGGGUIWndMatchMap : _AWCGGGUIBasicWnd<WCGGGUIMonoMatchMap>
{
    #region 变量
    /// <summary>
    /// 单例
    /// </summary>
    static WCGGGUIWndMatchMap _g_instance = new WCGGGUIWndMatchMap();
    protected WCGGGUIWndMatchMap() : base(EALUIWndLayer.NORMAL)
    {

    }
    static public WCGGGUIWndMatchMap instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndMatchMap();
            }
            return _g_instance;
        }
    }
    WCGGGUIWndLoadingTip _m_wLoadingTipWnd;
    WCGGuiWndTexture _m_wMapImage;

    /// <summary>
    /// Set once the tip cycle has begun, so later readiness events do not start a second one;
    /// cleared by reset, discard and init.
    /// </summary>
    bool _m_bStarShowTip = false; 


    int _m_iOpSerialize = 1;

    #endregion 变量

    #region 接口


    protected override string _monoAssetPath
    {
        get
        {

            return WCGGGUIMonoMatchMap.assetPath;

        }
    }


    protected override string _monoObjName
    {
        get
        {

            return WCGGGUIMonoMatchMap.objName;
        }
    }
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    protected override void _onShowWnd()
    {
        // Both events route to the same handler, which only rechecks readiness; they are removed
        // again in _onHideWnd.
        WCGSingleton<WCGMatchMgr>.instance.onVoiceChg += _onMatchPlayerInfoChg;
        WCGSingleton<WCGMatchMgr>.instance.onMatchPlayerInfoChg+= _onMatchPlayerInfoChg;
        if (_m_wMapImage != null)
        {
            _m_wMapImage.showWnd();
        }
        _refreshWnd();
    }


    protected override void _onHideWnd()
    {
        WCGSingleton<WCGMatchMgr>.instance.onVoiceChg -= _onMatchPlayerInfoChg;
        WCGSingleton<WCGMatchMgr>.instance.onMatchPlayerInfoChg -= _onMatchPlayerInfoChg;

    }

    protected override void _onReset()
    {

        if (_m_wLoadingTipWnd!= null)
        {
            _m_wLoadingTipWnd.resetWnd();
        }

        if (_m_wMapImage != null)
        {
            _m_wMapImage.discardTexture();
        }

        _m_bStarShowTip = false;
        _m_iOpSerialize++;
    }

    protected override void _onDiscard()
    {
        if (_m_wLoadingTipWnd != null)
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
        _m_iOpSerialize++;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        { return; }
        if (wnd.monoLoadingTip != null)
        {
            _m_wLoadingTipWnd = new WCGGGUIWndLoadingTip(wnd.monoLoadingTip);
        }

        _m_wMapImage = new WCGGuiWndTexture(wnd.imgMap);

        ALUGUICommon.combineBtnClick(wnd.btnMapDetails, _onClickMapDetailsBtn);
        _m_bStarShowTip = false;
    }
    #endregion 接口

    /// <summary>
    /// Bumping the serial here ends any tip loop from an earlier show; a new loop starts only if
    /// _m_bStarShowTip is still false.
    /// </summary>
    void _refreshWnd()
    {
        if (null == wnd)
        {
            return;
        }
        _m_iOpSerialize++;

        WCGMapRefObj mapRefObj = WCGSingleton<WCGMatchMgr>.instance.mapRefObj;
        if (mapRefObj != null)
        {
            ALUGUICommon.setLabelTxt(wnd.txtMapName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(mapRefObj.name));
            if (null != _m_wMapImage)
            {
                _m_wMapImage.setTexture(mapRefObj.tex_sandtable);
            }
        }

        _tryShowLoadingTip(WCGSingleton<WCGMatchMgr>.instance.selfCamp);
    }

    void _tryShowLoadingTip(WCGMatchCampPlayerData _selfCamp)
    {
        if (_selfCamp == null)
        {
            return;
        }
        if (_selfCamp.selfPlayer.IsReady && !_m_bStarShowTip)
        {
            _m_bStarShowTip = true;
            _m_iOpSerialize++;
            _showLoadingTip();
        }
    }

    /// <summary>
    /// Unlike the match window, this method does not bump the serial itself. The task reuses the
    /// current value and, when its cycle ends, calls this method again with that same value, so the
    /// loop continues until the serial changes or the window is hidden.
    /// </summary>
    void _showLoadingTip()
    {
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskLoopShowLoadingTip(() => { return null == wnd || !isShow; }, _m_iOpSerialize, _m_wLoadingTipWnd, () => { return _m_iOpSerialize; }, _showLoadingTip));
    }
    /// <summary>
    /// Reads the dungeon from the match manager rather than from a stored field. It logs and
    /// returns if either the dungeon or its detail row is missing; otherwise it queues the detail
    /// node.
    /// </summary>
    void _onClickMapDetailsBtn(GameObject _go)
    {
        WCGDungeonRefObj dungeonRef = WCGSingleton<WCGMatchMgr>.instance.dungeonRefObj;
        if (dungeonRef == null)
        {
            Debug.LogError("=====dungeonRef is null");
            return;
        }
        WCGDungeonDetailRefObj detailRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonDetailMap.getRef(dungeonRef.id);
        if (detailRefObj == null)
        {
            Debug.LogError(string.Format("副本详情表没有dungeonId： {0} 的数据", dungeonRef.id));
            return;
        }
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueDungeonDetailNode(detailRefObj));

    }

    #region 匹配事件回调

    /// <summary>
    /// Null player events are ignored; any other change rechecks the self camp's readiness.
    /// </summary>
    void _onMatchPlayerInfoChg(WCGTeamMemberInfo _player)
    {
        if (_player == null)
        {
            return;
        }
        _tryShowLoadingTip(WCGSingleton<WCGMatchMgr>.instance.selfCamp);
    }
    #endregion 匹配事件
}
