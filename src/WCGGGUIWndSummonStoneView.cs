/*
 * Main summon-stone window, reached through a static instance that is rebuilt on demand.
 * Initialisation wraps the stone grid and the detail panel, hides the detail and subscribes to the
 * manager's AcStoneLoaded event, which discard unsubscribes. Each show refreshes the grid and the
 * score slider. When the manager reports loaded stones while the detail panel is visible, the
 * panel is given the record for the same slot position again.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndSummonStoneView : _ATALBasicUIWnd<WCGGGUIMonoSummonStoneView>
{
    /// <summary>
    /// Created at class load; the getter rebuilds it only if the field has been set to null.
    /// </summary>
    private static WCGGGUIWndSummonStoneView _g_instance = new WCGGGUIWndSummonStoneView();

    private WCGGGUIWndSummonStoneGrid _m_wItemGrid;
    private WCGGGUIWndSummonStoneDetail _m_wStoneDetail;

    public WCGGGUIWndSummonStoneView() : base(EALUIWndLayer.NORMAL) { }

    public static WCGGGUIWndSummonStoneView instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndSummonStoneView();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoSummonStoneView.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoSummonStoneView.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override Texture _defaultReplaceTexture
    {
        get { return null; }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr
    {
        get { return null; }
    }

    protected override void _onDiscard()
    {
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.discard();
        }
        _m_wItemGrid = null;

        if (_m_wStoneDetail != null)
        {
            _m_wStoneDetail.discard();
        }
        _m_wStoneDetail = null;

        // Removing the handler keeps the manager from calling _stoneLoaded on a discarded window.
        WCGSingleton<SummonStoneMgr>.instance.AcStoneLoaded -= _stoneLoaded;
    }

    protected override void _onReset()
    {
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.resetWnd();
        }

        if (_m_wStoneDetail != null)
        {
            _m_wStoneDetail.resetWnd();
        }
    }

    protected override void _onHideWnd()
    {

    }

    protected override void _onShowWnd()
    {
        // Without a grid, the slider is not refreshed either.
        if (_m_wItemGrid == null)
        {
            return;
        }
        _m_wItemGrid.RefreshContent();

        _refreshSlider();
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        if (wnd.summonStoneGrid != null)
        {
            _m_wItemGrid = new WCGGGUIWndSummonStoneGrid(wnd.summonStoneGrid);
        }
        if (wnd.summonStoneDetail != null)
        {
            _m_wStoneDetail = new WCGGGUIWndSummonStoneDetail(wnd.summonStoneDetail);
            _m_wStoneDetail.hideWnd();
        }

        WCGSingleton<SummonStoneMgr>.instance.AcStoneLoaded += _stoneLoaded;
    }

    /// <summary>
    /// A null record leaves the panel untouched; otherwise the panel is shown before its data is
    /// set.
    /// </summary>
    public void ShowStoneDetail(SummonStoneStateInfo _info)
    {
        if (_m_wStoneDetail == null || _info == null)
        {
            return;
        }

        _m_wStoneDetail.showWnd();
        _m_wStoneDetail.SetData(_info);
    }

    public void HideStoneDetail()
    {
        if (_m_wStoneDetail == null)
        {
            return;
        }

        _m_wStoneDetail.hideWnd();
    }

    private void _refreshSlider()
    {
        WCGGeneralRefObj _genRef = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000);
        if (_genRef == null)
        {
            return;
        }
        long _needscore = _genRef.summon_need_scorenum;
        long _curscore = WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(EWCGCurrency.SUMMON_SCORE);
        // Fill is the current score over the required score: 30 of 120 gives 0.25.
        ALUGUICommon.setSliderScale(wnd.sldSummonScore, (float)_curscore / (float)_needscore);

        // The full tip follows the manager's HasFull result on every show.
        ALUGUICommon.setGameObjEnable(wnd.goFullTip, WCGSingleton<SummonStoneMgr>.instance.HasFull());
    }

    private void _stoneLoaded()
    {
        if (_m_wStoneDetail == null || !_m_wStoneDetail.isShow)
        {
            return;
        }

        if (_m_wStoneDetail.StateInfo == null)
        {
            return;
        }

        // The record is looked up again by Pos rather than reused, so the panel gets whatever the
        // manager returns for that slot after the reload.
        SummonStoneStateInfo newInfo = WCGSingleton<SummonStoneMgr>.instance.getSummonStoneStateInfoByPos(_m_wStoneDetail.StateInfo.Pos);
        _m_wStoneDetail.SetData(newInfo);
    }

}
