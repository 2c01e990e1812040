/*
 * Picker window, reached through a lazily created singleton, on which the player chooses a
 * required number of entries from a price-info list. showWnd stores the caller's confirm, cancel
 * and quit callbacks, resets the confirm state to 0 selected and fills the selection grid;
 * progress is reported back through ShowBtnConfirm. Confirm and close both run the caller's
 * callback first. They then force-close the last bag-select queue node and ask the bag manager to
 * continue auto-use with the stored quit callback.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using Common;
using UnityEngine;

public class WCGGGUIWndBagSelectItem : _AWCGGGUIBasicWnd<WCGGGUIMonoBagSelectItem>
{
    /// <summary>
    /// The field is set when the class loads; the getter below creates a new one only if it is ever
    /// null.
    /// </summary>
    static WCGGGUIWndBagSelectItem _g_instance = new WCGGGUIWndBagSelectItem();
    bool _m_bAllowClickClose;
    WCGGGUIWndBagSelectItemGrid _m_wItemGrid;
    Action<List<int>> _m_acConfirmByIndex;
    Action _m_acCancel;
    Action _m_acQuite;
    public WCGGGUIWndBagSelectItem()
        : base(GarvaFen.EALUIWndLayer.ADDITION)
    {
    }
    public static WCGGGUIWndBagSelectItem instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndBagSelectItem();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBagSelectItem.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBagSelectItem.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wItemGrid)
        {
            _m_wItemGrid.discard();
        }
        _m_wItemGrid = null;
    }

    protected override void _onReset()
    {
        if (null != _m_wItemGrid)
        {
            _m_wItemGrid.resetWnd();
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.monoGrid)
        {
            _m_wItemGrid = new WCGGGUIWndBagSelectItemGrid(wnd.monoGrid);
        }

        ALUGUICommon.combineBtnClick(wnd.btnConfirm, _onClickConfirm);
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickClose);
    }

    /// <summary>
    /// Callbacks are overwritten on every call, so only the latest caller's actions run on confirm
    /// or close.
    /// </summary>
    public void showWnd(List<LANRARIAGoodsPriceInfoObj> _uniformIdToNumList, int _needSelectNum, Action<List<int>> _acConfirm, Action _acCancel,bool _allowClickClose, Action _quitAC)
    {
        base.showWnd();
        _m_acQuite = _quitAC;
        _m_bAllowClickClose = _allowClickClose;
        _m_acConfirmByIndex = _acConfirm;
        _m_acCancel = _acCancel;
        ShowBtnConfirm(0, _needSelectNum);
        if (null != _m_wItemGrid)
        {
            _m_wItemGrid.refreshWindow(_uniformIdToNumList, _needSelectNum);
        }
    }

    /// <summary>
    /// Confirm shows only once enough entries are chosen; otherwise the tip shows progress, e.g. 1
    /// of 3 selected displays "1/3". A need of 0 or less enables confirm at once.
    /// </summary>
    public void ShowBtnConfirm(int _selectedNum, int _needSelectNum)
    {
        if (_selectedNum >= _needSelectNum)
        {
            ALUGUICommon.setGameObjEnable(wnd.btnConfirm, true);
            ALUGUICommon.setGameObjEnable(wnd.goSelectTip, false);
            ALUGUICommon.setLabelTxt(wnd.txtProcess, string.Empty);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.btnConfirm, false);
            ALUGUICommon.setGameObjEnable(wnd.goSelectTip, true);
            ALUGUICommon.setLabelTxt(wnd.txtProcess, _selectedNum + "/" + _needSelectNum);
        }
    }

    void _onClickConfirm(GameObject _go)
    {
        if (null != _m_acConfirmByIndex && null != _m_wItemGrid)
        {
            // The confirm callback receives the grid's list of selected indices; it is skipped
            // when there is no grid, but the queue close and auto-use step still run.
            _m_acConfirmByIndex(_m_wItemGrid.SelectedIndexList);
        }
        WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIAddQueueBagSelectItemNode));
        WCGSingleton<WCGBagMgr>.instance.realtryAutoUseItem(_m_acQuite);
    }

    void _onClickClose(GameObject _go)
    {
        // When closing is not allowed the click is ignored entirely: no cancel callback, no queue
        // close and no auto-use continuation.
        if (!_m_bAllowClickClose)
        {
            return;
        }
        if (null != _m_acCancel)
        {
            _m_acCancel();
        }
        WCGSingleton<WCGGUIQueueMgr>.instance.forceCloseLastNodeByType(typeof(WCGGUIAddQueueBagSelectItemNode));
        WCGSingleton<WCGBagMgr>.instance.realtryAutoUseItem(_m_acQuite);
    }
}
