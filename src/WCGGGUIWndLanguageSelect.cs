/*
 * Singleton language selection window on the normal layer holding a grid of language buttons. The
 * grid is built and shown when window init finishes, every showing of the window rebuilds the
 * buttons from the current config and language, and the close button returns through the UI
 * queue's escape rollback. Reset and discard are passed on to the grid, and discard also drops it.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIWndLanguageSelect : _AWCGGGUIBasicWnd<WCGGGUIMonoLanguageSelect>
{
    #region instance
    private static WCGGGUIWndLanguageSelect _g_instance = new WCGGGUIWndLanguageSelect();
    public static WCGGGUIWndLanguageSelect instance
    {
        get 
        {
            if (WCGGGUIWndLanguageSelect._g_instance == null)
            {
                WCGGGUIWndLanguageSelect._g_instance = new WCGGGUIWndLanguageSelect();
            }
            return WCGGGUIWndLanguageSelect._g_instance;
        }
    }
    protected WCGGGUIWndLanguageSelect() : base(EALUIWndLayer.NORMAL) { }
    #endregion
    protected override string _monoAssetPath { get { return WCGGGUIMonoLanguageSelect.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoLanguageSelect.objName; } }
    //-------------------------------------------------------------------
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
    //-------------------------------------------------------------------
    WCGGGUIWndCommonSelectButtonGrid _m_wSelectButtonGrid;

    //-------------------------------------------------------------------
    protected override void _onShowWnd()
    {
        // Rebuilding on each showing picks up a language or config change made since the window
        // was last shown.
        this.refreshWindow();
    }
    //-------------------------------------------------------------------
    protected override void _onHideWnd()
    {
    }
    //-------------------------------------------------------------------
    protected override void _onReset()
    {
        if (_m_wSelectButtonGrid != null)
            _m_wSelectButtonGrid.resetWnd();
    }
    //-------------------------------------------------------------------
    protected override void _onDiscard()
    {
        if (_m_wSelectButtonGrid != null)
            _m_wSelectButtonGrid.discard();
        _m_wSelectButtonGrid = null;
    }
    //-------------------------------------------------------------------
    protected override void _onWndInitDone()
    {
        // Without the window object there is no grid, so refreshWindow and the reset and discard
        // hooks do nothing.
        if (wnd == null)
        {
            return;
        }
        if (null != wnd.monoGrid)
        {
            _m_wSelectButtonGrid = new WCGGGUIWndCommonSelectButtonGrid(wnd.monoGrid);
            // The grid is shown once at creation; its own show hook does nothing, and the buttons
            // are shown one by one by refreshWidnow.
            _m_wSelectButtonGrid.showWnd();
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }
    //-------------------------------------------------------------------
    public void refreshWindow()
    {
        // refreshWindow is public, so callers can rebuild the buttons while the window is already
        // open.
        if (_m_wSelectButtonGrid != null)
        {
            _m_wSelectButtonGrid.refreshWidnow();
        }
    }
    //-------------------------------------------------------------------
    private void _onClickCloseBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }
}
