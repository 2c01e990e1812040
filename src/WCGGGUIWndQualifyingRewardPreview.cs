/*
 * Shows the rewards of the current and next step side by side, each with a title, a reward name
 * and an item grid. Its asset path and object name come from WCGGGUIMonoGradeReward.
 * _onWndInitDone wraps the two grids, and callers fill them through either showRewardPreview
 * overload, one taking separate values and one taking a WCGQualifyRewardPreviewData. Show, reset
 * and discard forward to both grids, and the close button hides the window.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIWndQualifyingRewardPreview : _AWCGGGUIBasicWnd<WCGGGUIMonoQualifyingRewardPreview>
{
    private WCGGGUIWndCommonItemGrid _m_wNowRewardGrid = null;
    private WCGGGUIWndCommonItemGrid _m_wNextRewardGrid = null;

    protected WCGGGUIWndQualifyingRewardPreview() : base(GarvaFen.EALUIWndLayer.NORMAL) { }

    private static WCGGGUIWndQualifyingRewardPreview _g_instance = new WCGGGUIWndQualifyingRewardPreview();
    public static WCGGGUIWndQualifyingRewardPreview instance
    {
        get
        {
            if (WCGGGUIWndQualifyingRewardPreview._g_instance == null)
            {
                WCGGGUIWndQualifyingRewardPreview._g_instance = new WCGGGUIWndQualifyingRewardPreview();
            }
            return WCGGGUIWndQualifyingRewardPreview._g_instance;
        }
    }

    protected override string _monoAssetPath { get { return WCGGGUIMonoGradeReward.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoGradeReward.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    /// <summary>
    /// Both grids are re-shown each time the window opens, skipping any grid the mono did not
    /// provide.
    /// </summary>
    protected override void _onShowWnd()
    {
        if (_m_wNowRewardGrid != null)
        {
            _m_wNowRewardGrid.showWnd();
        }
        if (_m_wNextRewardGrid != null)
        {
            _m_wNextRewardGrid.showWnd();
        }
    }
    protected override void _onHideWnd()
    {
    }
    /// <summary>
    /// Grids are reset but kept for reuse; _onDiscard is what releases them.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wNowRewardGrid != null)
        {
            _m_wNowRewardGrid.resetWnd();
        }
        if (_m_wNextRewardGrid != null)
        {
            _m_wNextRewardGrid.resetWnd();
        }
    }
    protected override void _onDiscard()
    {
        if (_m_wNowRewardGrid != null)
        {
            _m_wNowRewardGrid.discard();
        }
        _m_wNowRewardGrid = null;
        if (_m_wNextRewardGrid != null)
        {
            _m_wNextRewardGrid.discard();
        }
        _m_wNextRewardGrid = null;
    }

    /// <summary>
    /// Grids are wrapped only when the mono supplies them, so later calls must null-check them.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);

        if (wnd.nowStepRewardItemGrid != null)
        {
            _m_wNowRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.nowStepRewardItemGrid);
        }
        if (wnd.nextStepRewardItemGrid != null)
        {
            _m_wNextRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.nextStepRewardItemGrid);
        }
    }

    /// <summary>
    /// The labels are always written. A grid is filled only when both the grid and its list exist,
    /// so a null list leaves that grid unchanged.
    /// </summary>
    public void showRewardPreview(string _nowStepName, string _nowRewardName, List<ItemData> _nowStepItemList,
        string _nextStepName, string _nextRewardName, List<ItemData> _nextStepItemList)
    {
        ALUGUICommon.setLabelTxt(wnd.nowStepTitle, _nowStepName);
        ALUGUICommon.setLabelTxt(wnd.nowStepRewardName, _nowRewardName);
        if (_m_wNowRewardGrid != null && _nowStepItemList != null)
        {
            _m_wNowRewardGrid.setItemList(true, null, _nowStepItemList.ToArray());
        }

        ALUGUICommon.setLabelTxt(wnd.nextStepTitle, _nextStepName);
        ALUGUICommon.setLabelTxt(wnd.nextStepRewardName, _nextRewardName);
        if (_m_wNextRewardGrid != null && _nextStepItemList != null)
        {
            _m_wNextRewardGrid.setItemList(true, null, _nextStepItemList.ToArray());
        }
    }

    /// <summary>
    /// Returns only on null data. Both item lists are read without a check, and the data
    /// constructor starts them as empty lists.
    /// </summary>
    public void showRewardPreview(WCGQualifyRewardPreviewData _data)
    {
        if (_data == null)
        {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.nowStepTitle, _data.nowStepName);
        ALUGUICommon.setLabelTxt(wnd.nowStepRewardName, _data.nowRewardName);
        if (_m_wNowRewardGrid != null)
        {
            _m_wNowRewardGrid.setItemList(true, null, _data.nowItemList.ToArray());
        }

        ALUGUICommon.setLabelTxt(wnd.nextStepTitle, _data.nextStepName);
        ALUGUICommon.setLabelTxt(wnd.nextStepRewardName, _data.nextRewardName);
        if (_m_wNextRewardGrid != null)
        {
            _m_wNextRewardGrid.setItemList(true, null, _data.nextItemList.ToArray());
        }
    }

    /// <summary>
    /// Closing just hides the window; the grids keep their items until reset or discard.
    /// </summary>
    private void _onClickCloseBtn(GameObject _go)
    {
        hideWnd();
    }
}
