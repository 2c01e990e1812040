/*
 * One selectable report-type entry, shown only for report stages listed in its mono's
 * reportStageList. Clicking it tells WCGGGUIWndReport which type was picked and toggles the
 * entry's own selected marker.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndReportItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoReportItem>
{
    public WCGGGUIWndReportItem(WCGGGUIMonoReportItem _wnd) : base(_wnd)
    { }

    public EReportType ReportType
    {
        get
        {
            // Falls back to the enum's default value when the mono is missing.
            return wnd == null ? default(EReportType) : wnd.reportType;
        }
    }

    #region override
    protected override void _onShowWnd ()
    { }

    protected override void _onHideWnd ()
    { }

    protected override void _onReset ()
    { }

    protected override void _onDiscard ()
    { }

    protected override void _onWndInitDone ()
    {
        if (null == wnd)
            return;

        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickSelectButton);
    }
    #endregion

    private void _onClickSelectButton(GameObject _go)
    {
        // The report window is notified before the local toggle, and is notified even when the
        // marker object is missing.
        WCGGGUIWndReport.instance.CheckSelectType(ReportType);
        if (wnd == null || wnd.goShow == null)
            return;

        setSelected(!wnd.goShow.activeSelf);
    }

    public bool showReportType(EReportStage _reportStage)
    {
        if (null == wnd)
            return false;

        // Returns the same visibility decision it applies to the entry.
        bool show = _checkReportStage(_reportStage);
        if (show)
        {
            showWnd();
        }
        else
        {
            hideWnd();
        }
        return show;
    }

    public void setSelected(bool _isSelect)
    {
        if (null == wnd)
            return;

        ALUGUICommon.setGameObjEnable(wnd.goShow, _isSelect);
    }

    private bool _checkReportStage(EReportStage _reportStage)
    {
        // A null stage list hides the entry for every stage.
        if (null == wnd.reportStageList)
            return false;
        for (int i = 0; i < wnd.reportStageList.Count; ++i)
        {
            if (wnd.reportStageList[i] == _reportStage)
                return true;
        }
        return false;
    }
}
