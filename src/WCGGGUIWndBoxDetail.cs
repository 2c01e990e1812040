/*
 * Shows the detail panel for one task box: its icon, translated name and description, its reward
 * items, and which decorations to show depending on whether the box has been received. The panel
 * is a lazily created singleton on the normal layer. When the window finishes init, the icon
 * sprite wrapper and the reward grid wrapper are built from the window's child objects, and
 * setBoxDetail then fills them. Show, reset and discard are passed on to those two wrappers, and
 * the close button returns through the UI queue's escape rollback.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBoxDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoBoxDetail>
{
    WCGGuiWndSprite _m_wtIconWnd;
    WCGGGUIWndCommonItemGrid _m_wRewardGrid;

    /// <summary>
    /// Box last passed to setBoxDetail; a null box makes the panel hide itself instead of filling
    /// in.
    /// </summary>
    WCGTaskBox _m_tbBox;
    //-------------------------------------------------------------------
    #region instance
    private static WCGGGUIWndBoxDetail _g_instance = new WCGGGUIWndBoxDetail();
    public static WCGGGUIWndBoxDetail instance
    {
        get 
        {
            if (WCGGGUIWndBoxDetail._g_instance == null)
            {
                WCGGGUIWndBoxDetail._g_instance = new WCGGGUIWndBoxDetail();
            }
            return WCGGGUIWndBoxDetail._g_instance;
        }
    }

    public WCGGGUIWndBoxDetail() : base(EALUIWndLayer.NORMAL) { }
    #endregion
    protected override string _monoAssetPath { get { return WCGGGUIMonoBoxDetail.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBoxDetail.objName; } }
    //-------------------------------------------------------------------
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    //-------------------------------------------------------------------
    protected override void _onShowWnd()
    {
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.showWnd();
        }
        if (_m_wtIconWnd != null)
        {
            _m_wtIconWnd.showWnd();
        }

        // Turns the close button back on, since _onClickCloseButton turns it off; without this a
        // panel shown again after closing could not be closed.
        ALUGUICommon.setGameObjEnable(wnd.btnClose, true);
    }
    //-------------------------------------------------------------------
    protected override void _onHideWnd()
    {
    }
    //-------------------------------------------------------------------
    protected override void _onReset()
    {
        // Reset frees only the icon texture and clears the grid, keeping both wrappers for the
        // next showing; _onDiscard is what drops them.
        if (_m_wtIconWnd != null)
        {
            _m_wtIconWnd.discardTexture();
        }
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.resetWnd();
        }
    }
    //-------------------------------------------------------------------
    protected override void _onDiscard()
    {
        if (_m_wtIconWnd != null)
        {
            _m_wtIconWnd.discard();
        }
        _m_wtIconWnd = null;
        if (_m_wRewardGrid != null)
        {
            _m_wRewardGrid.discard();
        }
        _m_wRewardGrid = null;
    }
    //-------------------------------------------------------------------
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (null != wnd.icon)
        {
            // Each wrapper exists only when its child object is present, which is why every later
            // use checks it for null.
            _m_wtIconWnd = new WCGGuiWndSprite(wnd.icon);
        }
        if (wnd.monoRewardGrid)
        {
            _m_wRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.monoRewardGrid);
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseButton);
    }
    //-------------------------------------------------------------------   
    public void setBoxDetail(WCGTaskBox _box)
    {
        _m_tbBox = _box;
        if (_m_tbBox == null)
        {
            this.hideWnd();
            return;
        }
        if (_m_wtIconWnd != null)
        {
            _m_wtIconWnd.setTexture(_m_tbBox.boxRef.icon);
        }
        // The name and description go through the translator; the description also gets the box's
        // argument list as an array to fill into the text.
        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_box.boxRef.name));
        ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_box.boxRef.desc, _box.boxRef.desc_args.ToArray()));

        // Received boxes hide every object in the not-open list and show the open list; any other
        // state does the reverse, so only one group is visible.
        if (wnd.boxNotOpenShowList != null)
        {
            for (int i = 0; i < wnd.boxNotOpenShowList.Count; i++)
            {
                ALUGUICommon.setGameObjEnable(wnd.boxNotOpenShowList[i], _box.state != EWCGTaskState.RECIEVED);
            }
        }
        if (wnd.boxOpenShowList != null)
        {
            for (int i = 0; i < wnd.boxOpenShowList.Count; i++)
            {
                ALUGUICommon.setGameObjEnable(wnd.boxOpenShowList[i], _box.state == EWCGTaskState.RECIEVED);
            }
        }

        if (_m_wRewardGrid != null)
        {
            // Passes the box's items to the grid as an array, replacing whatever the grid showed
            // for an earlier box.
            _m_wRewardGrid.setItemList(true, null, _box.itemList.ToArray());
        }
    }
    private void _onClickCloseButton(GameObject _go)
    {
        // The button stays off until _onShowWnd turns it on again at the next showing.
        ALUGUICommon.setGameObjEnable(wnd.btnClose, false);
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
