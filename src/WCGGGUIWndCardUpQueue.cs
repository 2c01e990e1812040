/*
 * Singleton window on the addition layer that hosts the card upgrade queue grid. init passes the
 * card list to the grid and shows the window. addNewQueue is forwarded to the grid only while the
 * window is shown. The close button quits the card-up addition scene rather than just hiding the
 * window, and animShow plays a named clip on the window's animation.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIWndCardUpQueue : _AWCGGGUIBasicWnd<WCGGGUIMonoCardUpQueue>
{
    private static WCGGGUIWndCardUpQueue _g_instance = new WCGGGUIWndCardUpQueue();

    private WCGGGUIWndCardUpQueueGrid _m_wCardUpQueueGrid;

    private bool _m_bIsInit;

    public WCGGGUIWndCardUpQueue() : base(EALUIWndLayer.ADDITION) { }

    public static WCGGGUIWndCardUpQueue instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndCardUpQueue();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath { get { return WCGGGUIMonoCardUpQueue.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCardUpQueue.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onDiscard()
    {
        if (_m_wCardUpQueueGrid != null)
        {
            _m_wCardUpQueueGrid.discard();
        }
        _m_wCardUpQueueGrid = null;
    }

    protected override void _onHideWnd() { }

    protected override void _onReset()
    {
        if (_m_wCardUpQueueGrid != null)
        {
            _m_wCardUpQueueGrid.resetWnd();
        }
    }

    protected override void _onShowWnd()
    {
        if (!_m_bIsInit)
        {
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (wnd.cardUpQueueGridMono != null)
        {
            _m_wCardUpQueueGrid = new WCGGGUIWndCardUpQueueGrid(wnd.cardUpQueueGridMono);
        }

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.colseBtn, _onClickCloseBtn);

        // Cleared here and set to true only by init.
        _m_bIsInit = false;
    }

    private void _onClickCloseBtn(UnityEngine.GameObject _go)
    {
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardUp>.instance.quitScene();
    }

    public void init(List<WCGCardInfo> _list)
    {
        // A null list is ignored entirely, and the window is not shown.
        if (_list == null)
        {
            return;
        }

        _m_bIsInit = true;

        if (_m_wCardUpQueueGrid != null)
        {
            _m_wCardUpQueueGrid.init(_list);
        }
        showWnd();
    }

    public void addNewQueue() {
        // While the window is hidden the call is dropped, so the grid is not updated.
        if(!isShow || _m_wCardUpQueueGrid == null) {
            return;
        }
        _m_wCardUpQueueGrid.addNewQueue();
    }

    public void animShow(string _str) {
        if(wnd == null || wnd.anim == null) {
            return;
        }

        // Stopping first rewinds any playing clip before the named clip starts.
        if (wnd.anim.isPlaying) {
            wnd.anim.Stop();
        }

        wnd.anim.Play(_str);
    }
}
