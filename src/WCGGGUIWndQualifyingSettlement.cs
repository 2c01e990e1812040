/*
 * Singleton window that plays the season settlement as a chain of five sub-windows: ranking
 * settlement, ranking reward, grade settlement, grade reward and the new-season grade reset. The
 * sub-windows are built from the widget's parts after it finishes initialising, and they start
 * hidden. startSeasonSettlementShow opens the first stage that applies. Each stage registers an
 * on-hide callback that opens the next, so the chain advances as each stage is hidden. If a needed
 * stage was never built, the settlement scene is quit instead, and hiding this window hides every
 * stage.
 */
using UnityEngine;

public class WCGGGUIWndQualifyingSettlement : _AWCGGGUIBasicWnd<WCGGGUIMonoQualifyingSettlement>
{
    private WCGGGUIWndQualifyingRankingSettlement _m_wRankingSettlement = null;
    private WCGGGUIWndQualifyingRankingReward _m_wRankingReward = null;

    private WCGGGUIWndQualifyingGradeSettlement _m_wGradesSettlement = null;
    private WCGGGUIWndQualifyingGradeReward _m_wGradeReward = null;

    private WCGGGUIWndNewSeaonGradeReset _m_wSeasonGradeReset = null;

    /// <summary>
    /// Created eagerly; the instance getter builds a new one only if this field is null.
    /// </summary>
    private static WCGGGUIWndQualifyingSettlement _g_instance = new WCGGGUIWndQualifyingSettlement();
    protected WCGGGUIWndQualifyingSettlement()
        : base(GarvaFen.EALUIWndLayer.NORMAL)
    {

    }

    public static WCGGGUIWndQualifyingSettlement instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndQualifyingSettlement();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoQualifyingSettlement.assetPath; }
    }
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoQualifyingSettlement.objName; }
    }
    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    //----------------------------------------------------------------------------------------------------------
    protected override void _onShowWnd()
    {
    }
    protected override void _onHideWnd()
    {
        // Hiding the window hides each sub-window through reset, so none stays visible on the next
        // show.
        reset();
    }
    protected override void _onReset()
    {
        // Resets each built sub-window's contents without hiding or discarding it.
        if (null != _m_wRankingSettlement)
        {
            _m_wRankingSettlement.resetWnd();
        }
        if (null != _m_wRankingReward)
        {
            _m_wRankingReward.resetWnd();
        }
        if (null != _m_wGradesSettlement)
        {
            _m_wGradesSettlement.resetWnd();
        }
        if (null != _m_wGradeReward)
        {
            _m_wGradeReward.resetWnd();
        }
        if (null != _m_wSeasonGradeReset)
        {
            _m_wSeasonGradeReset.resetWnd();
        }
    }
    protected override void _onDiscard()
    {
        // Each sub-window is discarded and its field nulled; the null checks let discard run even
        // when a widget part was absent.
        if (null != _m_wRankingSettlement)
        {
            _m_wRankingSettlement.discard();
        }
        _m_wRankingSettlement = null;

        if (null != _m_wRankingReward)
        {
            _m_wRankingReward.discard();
        }
        _m_wRankingReward = null;

        if (null != _m_wGradesSettlement)
        {
            _m_wGradesSettlement.discard();
        }
        _m_wGradesSettlement = null;

        if (null != _m_wGradeReward)
        {
            _m_wGradeReward.discard();
        }
        _m_wGradeReward = null;

        if (null != _m_wSeasonGradeReset)
        {
            _m_wSeasonGradeReset.discard();
        }
        _m_wSeasonGradeReset = null;
    }
    protected override void _onWndInitDone()
    {
        // Each sub-window is made only when its widget part exists, then hidden so that no stage
        // shows until the chain reaches it.
        if (!wnd) { return; }

        if (null != wnd.monoRankingSettlement)
        {
            _m_wRankingSettlement = new WCGGGUIWndQualifyingRankingSettlement(wnd.monoRankingSettlement);
        }
        _m_wRankingSettlement.hideWnd();

        if (null != wnd.monoRankingReward)
        {
            _m_wRankingReward = new WCGGGUIWndQualifyingRankingReward(wnd.monoRankingReward);
        }
        _m_wRankingReward.hideWnd();

        if (null != wnd.monoGradeSettlement)
        {
            _m_wGradesSettlement = new WCGGGUIWndQualifyingGradeSettlement(wnd.monoGradeSettlement);
        }
        _m_wGradesSettlement.hideWnd();

        if (null != wnd.monoGradeReward)
        {
            _m_wGradeReward = new WCGGGUIWndQualifyingGradeReward(wnd.monoGradeReward);
        }
        _m_wGradeReward.hideWnd();

        if (null != wnd.monoSeasonReset)
        {
            _m_wSeasonGradeReset = new WCGGGUIWndNewSeaonGradeReset(wnd.monoSeasonReset);
        }
        _m_wSeasonGradeReset.hideWnd();
    }
    //----------------------------------------------------------------------------------------------------------
    //---------------------------------------------
    public void startSeasonSettlementShow(WCGSeasonResult _result)
    {
        // A null result does nothing, and a missing ranking settlement window quits the settlement
        // scene.
        if (null == _result) { return; }
        if (null == _m_wRankingSettlement)
        {
            WCGGGUIAddSceneQualifyingSeasonSettlement.instance.quitScene();
            return;
        }
        // A negative lastRanking skips the ranking settlement: -1 goes straight to the ranking
        // reward check, while 0 or more shows the ranking first.
        if (_result.lastRanking < 0)
        {
            _showRankingReward(_result);
        }
        else
        {
            _m_wRankingSettlement.showWnd();
            _m_wRankingSettlement.showRankingSettlement(_result);
            // The callback runs when this stage is hidden and moves the chain on with the same
            // result.
            _m_wRankingSettlement.regDelegateOnWndHide(() =>
                {
                    _showRankingReward(_result);
                }
            );
        }
    }

    private void _showRankingReward(WCGSeasonResult _result)
    {
        // When the result needs no ranking reward, the chain goes straight to grade settlement, so
        // this stage is checked for existence only when it will be shown.
        if (!_result.isNeedShowRankingReward)
        {
            _showGradesSettlement(_result);
            return;
        }
        if (null == _m_wRankingReward)
        {
            WCGGGUIAddSceneQualifyingSeasonSettlement.instance.quitScene();
            return;
        }
        // Unlike the settlement stages, the reward windows take the result through showWnd itself.
        _m_wRankingReward.showWnd(_result);
        _m_wRankingReward.regDelegateOnWndHide(() =>
            {
                _showGradesSettlement(_result);
            }
        );
    }

    private void _showGradesSettlement(WCGSeasonResult _result)
    {
        if (null == _m_wGradesSettlement)
        {
            WCGGGUIAddSceneQualifyingSeasonSettlement.instance.quitScene();
            return;
        }
        _m_wGradesSettlement.showWnd();
        _m_wGradesSettlement.showGradesSettlement(_result);
        // Grade settlement always leads to grade reward, because no flag on the result skips it.
        _m_wGradesSettlement.regDelegateOnWndHide(() =>
        {
            _showGradesReward(_result);
        }
        );
    }

    private void _showGradesReward(WCGSeasonResult _result)
    {
        if (null == _m_wGradeReward)
        {
            WCGGGUIAddSceneQualifyingSeasonSettlement.instance.quitScene();
            return;
        }
        _m_wGradeReward.showWnd(_result);
        _m_wGradeReward.regDelegateOnWndHide(() => 
        {
            _showSeasonGradesReset(_result);
        }
        );
    }

    private void _showSeasonGradesReset(WCGSeasonResult _result)
    {
        if (null == _m_wSeasonGradeReset)
        {
            WCGGGUIAddSceneQualifyingSeasonSettlement.instance.quitScene();
            return;
        }
        // This is the last stage: no on-hide callback is registered, so the chain ends here.
        _m_wSeasonGradeReset.showWnd();
        _m_wSeasonGradeReset.showSeasonReset(_result);
    }

    //--------------------------------
    /////重置UI
    public void reset()
    {
        // Hides every stage that was built; _onHideWnd calls it, and it can also be called
        // directly to clear the chain.
        if (null != _m_wRankingSettlement)
        {
            _m_wRankingSettlement.hideWnd();
        }
        if (null != _m_wRankingReward)
        {
            _m_wRankingReward.hideWnd();
        }

        if (null != _m_wGradesSettlement)
        {
            _m_wGradesSettlement.hideWnd();
        }
        if (null != _m_wGradeReward)
        {
            _m_wGradeReward.hideWnd();
        }
        if (null != _m_wSeasonGradeReset)
        {
            _m_wSeasonGradeReset.hideWnd();
        }
    
    }
}
