/*
 * Runs the change-head panel: a head icon grid, a preview item and use buttons. init shows and
 * fills the grid, then sets the panel's own selected id to the icon in use and refreshes the
 * preview. Grid clicks arrive through _onClickIcon, which updates the selection and preview. The
 * use button asks WCGPlayerMgr to change to the selected icon. A player parameter change message
 * is registered when the window finishes init and unregistered on discard; while shown, it
 * re-applies the grid's item count and refreshes the preview.
 */
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndPlayerDetailsChangeHead:_AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerDetailsChangeHead>
{
    private WCGGGUIWndCommonHeadIconItem _m_wDetailsHead;
    private WCGGGUIWndHeadIconGrid _m_gHeadGrid;
    /// <summary>
    /// This panel's own selected icon id, kept apart from the selection inside the grid.
    /// </summary>
    private long _m_lCurSelectIconId;

    private long _m_lUsingIconId { get { return WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.ICON]; } }

    //===========================================================
    public WCGGGUIWndPlayerDetailsChangeHead(WCGGGUIMonoPlayerDetailsChangeHead _wnd):base(_wnd)
    {

    }
    //===========================================================
    protected override void _onDiscard()
    {
        if (_m_gHeadGrid != null)
        {
            _m_gHeadGrid.discard();
        }
        if (_m_wDetailsHead != null)
        {
            _m_wDetailsHead.discard();
        }
        // Matches the registration in _onWndInitDone, so the handler stops receiving messages once
        // the window is discarded.
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE,_onIconChged);

    }
    //===========================================================

    protected override void _onHideWnd()
    {

    }

    //===========================================================
    protected override void _onReset()
    {
        
        if (_m_gHeadGrid != null)
        {
            _m_gHeadGrid.resetWnd();
        }
        if(_m_wDetailsHead != null)
        {
            _m_wDetailsHead.resetWnd();
        }

    }

    //===========================================================
    protected override void _onShowWnd()
    {

    }
    //===================================================================================
    public void init()
    {
        if (_m_gHeadGrid != null)
        {
            _m_gHeadGrid.showWnd();
            // The grid is shown before init; init then loads the grid's items.
            _m_gHeadGrid.init();
        }
        // The selection resets to the icon in use each time init runs.
        _m_lCurSelectIconId = _m_lUsingIconId;
        _refreshRightBarDetails(_m_lCurSelectIconId);

    }
    //===========================================================

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }
        if (wnd.grid !=null)
        {
            _m_gHeadGrid = new WCGGGUIWndHeadIconGrid(wnd.grid);
            // Grid clicks feed into _onClickIcon, which only reacts when the chosen id differs
            // from this panel's selection.
            _m_gHeadGrid.clickItemDelegate = _onClickIcon;
        }
        
        if (wnd.rightBarHead !=null)
        {
            _m_wDetailsHead = new WCGGGUIWndCommonHeadIconItem(wnd.rightBarHead);
        }
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, _onIconChged);

        ALUGUICommon.combineBtnClick(wnd.useHeadBtn, _onClickUseHeadBtn);
    }
    //===========================================================
    private void _refreshRightBarDetails(long _iconId)
    {
        WCGPlayerIconRefObj _iconRefObj = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.getPlayerIcon(_iconId);
        
        if(_m_wDetailsHead != null)
        {
            // The preview combines the given icon with the player's current background.
            _m_wDetailsHead.initIconAndBgk(_iconRefObj, WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk);
        }
        // All three buttons are hidden and then one is enabled: usingBtn when the selection is the
        // icon in use, otherwise useHeadBtn. cannotUseBtn is only turned off here.
        _hideAllFuncBtn();
        if(_m_lCurSelectIconId == _m_lUsingIconId)
        {
            ALUGUICommon.setGameObjEnable(wnd.usingBtn);
        }
        else
        {
            ALUGUICommon.setGameObjEnable(wnd.useHeadBtn);
        }
    }

	//===========================================================
    private void _hideAllFuncBtn()
    {
        ALUGUICommon.setGameObjDisable(wnd.cannotUseBtn);
        ALUGUICommon.setGameObjDisable(wnd.usingBtn);
        ALUGUICommon.setGameObjDisable(wnd.useHeadBtn);
    }

    //===========================================================
    private void _onClickUseHeadBtn(GameObject _btn)
    {
        // No request is sent when the selected icon is already in use.
        if(_m_lUsingIconId != _m_lCurSelectIconId)
        {
            WCGSingleton<WCGPlayerMgr>.instance.RequestChangeIcon(_m_lCurSelectIconId);
        }
    }
    //===========================================================
    private void _onClickIcon(WCGPlayerIconRefObj _iconRefObj)
    {
        if(_iconRefObj == null)
        {
            return;
        }
        // Re-selecting the same icon skips the preview refresh.
        if(_m_lCurSelectIconId == _iconRefObj.id)
        {
            return;
        }
        _m_lCurSelectIconId = _iconRefObj.id;
        _refreshRightBarDetails(_iconRefObj.id);
    }
    //===========================================================
    public void _onIconChged(params object[] objs)
    {
        // Messages that arrive while the panel is hidden are ignored. The handler does not check
        // objs, so any player parameter change refreshes the grid count and the preview.
        if (isShow == false)
        {
            return;
        }
        if (_m_gHeadGrid != null)
        {
            _m_gHeadGrid.refreshItemList();
        }
        
        _refreshRightBarDetails(_m_lCurSelectIconId);
    }

}
