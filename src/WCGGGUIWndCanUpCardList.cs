/*
 * Hosts the upgradable-card list as one shared popup and creates its WCGGGUIWndCanUpCardGrid when
 * the view is initialized. Each time the popup is shown, the grid is shown and its card list is
 * rebuilt from current card data. This way the list reflects state changes made since the last
 * opening. Closing only hides the popup.
 */
using UnityEngine;
using Common;

/// <summary>
/// 卡片升展列表
/// </summary>
public class WCGGGUIWndCanUpCardList : _AWCGGGUIBasicWnd<WCGGGUIMonoCanUpCardList>
{
    public WCGGGUIWndCanUpCardList() : base(GarvaFen.EALUIWndLayer.ADDITION) { }

    //----

    public static WCGGGUIWndCanUpCardList instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndCanUpCardList();
            return _g_instance;
        }
    }

    //----

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoCanUpCardList.assetPath; }
    }
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoCanUpCardList.objName; }
    }
    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    //------

    protected override void _onShowWnd()
    {
        if (_m_wCardUpGrid != null)
        {
            _m_wCardUpGrid.showWnd();
            // Rebuilding on every show, rather than once at init, picks up cards that became or
            // stopped being upgradable.
            _m_wCardUpGrid.setCardList();
        }
    }
    protected override void _onHideWnd() { }
    protected override void _onDiscard()
    {
        if (_m_wCardUpGrid != null)
        {
            _m_wCardUpGrid.discard();
        }
        _m_wCardUpGrid = null;
    }
    protected override void _onReset()
    {
        if (_m_wCardUpGrid != null)
        {
            _m_wCardUpGrid.resetWnd();
        }
    }
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.monoCardGrid != null)
        {
            // Without a grid mono the grid stays null, and the show, reset, discard and scroll
            // calls all skip it.
            _m_wCardUpGrid = new WCGGGUIWndCanUpCardGrid(wnd.monoCardGrid);
        }

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }
    //----
    // 操作

    private void _onClickCloseBtn(GameObject _go)
    {
        hideWnd();
    }

    /// 是否可以滑动
    public void enableScrollRect(bool _isEnbale)
    {
        // The call is forwarded only when both the view and the grid exist.
        if (wnd == null || _m_wCardUpGrid == null)
        {
            return;
        }

        _m_wCardUpGrid.enableScrollRect(_isEnbale);
    }

    //----

    private WCGGGUIWndCanUpCardGrid _m_wCardUpGrid;

    // 缓存
    private static WCGGGUIWndCanUpCardList _g_instance = new WCGGGUIWndCanUpCardList();
}
