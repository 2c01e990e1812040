/*
 * Opens the report window together with a center-tips window. A counter of 2 steps marks the scene
 * inited only after both windows have loaded, in either order. The report stage, player name and
 * confirm callback are stored by showScene and passed to the report window once inited, or at once
 * if the scene is already entered. Quitting discards both windows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIAddSceneReport : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneReport>
{
    public WCGGGUIAddSceneReport()
    {
    }

    /// <summary>
    /// A new counter is built on each entry, so steps left over from an earlier entry do not count
    /// toward this one.
    /// </summary>
    private ALStepCounter _m_scStep;
    protected override void _onEnterScene()
    {
        _m_scStep = new ALStepCounter();
        _m_scStep.chgTotalStepCount(2);
        _m_scStep.regAllDoneDelegate(setSceneInited);

        WCGGGUIWndCenterTips.instance.load(_m_scStep.addDoneStepCount);
        WCGGGUIWndReport.instance.load(_m_scStep.addDoneStepCount);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndReport.instance.discard();
        WCGGGUIWndCenterTips.instance.discard();
    }

    /// <summary>
    /// Relies on showScene having set the three fields before enterScene was called.
    /// </summary>
    protected override void _onSceneInited()
    {
        WCGGGUIWndReport.instance.SetData(_m_eReportStage, _m_strPlayerName, _m_acOnConfirm);
        WCGGGUIWndCenterTips.instance.showWnd();
    }

    /// <summary>
    /// Only the report window is hidden, through its own hide with the callback; the center tips
    /// and the scene stay as they are.
    /// </summary>
    public void hideScene(Action _delegate)
    {
        if (!isEntered)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }
        WCGGGUIWndReport.instance.hideWnd(_delegate);
    }

    private String _m_strPlayerName;
    private EReportStage _m_eReportStage;
    /// <summary>
    /// Receives the chosen report types and a string from the report window when it is confirmed.
    /// </summary>
    private Action<List<EReportType>, string> _m_acOnConfirm;
    public void showScene(EReportStage _reportStage, string _name, Action<List<EReportType>, string> _onConfirm)
    {
        _m_eReportStage = _reportStage;
        _m_strPlayerName = _name;
        _m_acOnConfirm = _onConfirm;
        if (!isEntered)
        {
            enterScene();
        }
        else
        {
            // _name and _m_strPlayerName hold the same value at this point.
            WCGGGUIWndReport.instance.SetData(_m_eReportStage, _name, _m_acOnConfirm);
        }
    }
}
