/*
 * A singleton notice window on the NOTICE_NOOP layer that shows other players' quick messages in
 * battle. It owns the notice grid and a cache of reusable notice item windows. The grid takes
 * items with popQuickMessageNoticeItem and returns them with pushQuickMessageNoticeItem, and
 * addNewNotice hands each incoming message to the grid. The cache exists only when the template
 * notice item is present.
 */
using UnityEngine;

/**
 * 战斗中消息提示窗口类
 */
public class WCGGGUIWndBattleQuickMessageNotice : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleQuickMessageNotice> {
    #region mono_member
    #endregion

    #region logic_member
    /// <summary>
    /// Created only when the mono provides monoMessageGrid. Showing the window also shows this
    /// grid.
    /// </summary>
    private WCGGGUIWndBattleQuickMessageNoticeGrid _m_wMessageNoticeGrid = null;
    /// <summary>
    /// The pool behind pop and push. It is null when there is no template, and then pop returns
    /// null and push drops the item.
    /// </summary>
    private WCGQuickMessageNoticeUICache _m_ucMessageNoticeCache = null;
    #endregion
    #region instance
    private static WCGGGUIWndBattleQuickMessageNotice _g_instance = new WCGGGUIWndBattleQuickMessageNotice();
    protected WCGGGUIWndBattleQuickMessageNotice() : base(GarvaFen.EALUIWndLayer.NOTICE_NOOP) { }

    public static WCGGGUIWndBattleQuickMessageNotice instance {
        get {
            if(_g_instance == null) {
                _g_instance = new WCGGGUIWndBattleQuickMessageNotice();
            }
            return _g_instance;
        }
    }
    #endregion
    protected override string _monoAssetPath { get { return WCGGGUIMonoBattleQuickMessageNotice.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoBattleQuickMessageNotice.objName; } }
    protected override GarvaFen.ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    /// <summary>
    /// The grid is shown again on every show of this window.
    /// </summary>
    protected override void _onShowWnd() {
        if(_m_wMessageNoticeGrid != null) {
            _m_wMessageNoticeGrid.showWnd();
        }
    }
    protected override void _onHideWnd() { }

    protected override void _onReset() {
        if(_m_wMessageNoticeGrid != null) {
            _m_wMessageNoticeGrid.resetWnd();
        }
    }
    /// <summary>
    /// The grid is discarded before the cache because the grid's discard pushes its live items back
    /// through this window, and those pushes need the cache to still exist.
    /// </summary>
    protected override void _onDiscard() {
        if(_m_wMessageNoticeGrid != null) {
            _m_wMessageNoticeGrid.discard();
        }
        _m_wMessageNoticeGrid = null;

        if(_m_ucMessageNoticeCache != null) {
            _m_ucMessageNoticeCache.discard();
        }
        _m_ucMessageNoticeCache = null;
    }
    protected override void _onWndInitDone() {
        if(wnd == null)
            return;

        // 初始化发射者节点组
        if(wnd.monoMessageGrid != null) {
            _m_wMessageNoticeGrid = new WCGGGUIWndBattleQuickMessageNoticeGrid(wnd.monoMessageGrid);
        }

        // 初始化缓冲节点组
        if(wnd.monoTempleteNoticeItem != null) {
            // The pool hangs under the window's transform and is filled from the template by init.
            _m_ucMessageNoticeCache = new WCGQuickMessageNoticeUICache(wnd.transform, 3, 4);
            _m_ucMessageNoticeCache.init(wnd.monoTempleteNoticeItem);
        }
    }

    // 从缓冲队列中弹出可使用对象
    public WCGGGUIWndBattleQuickMessageNoticeItem popQuickMessageNoticeItem() {
        // Returns null without a cache. The grid then adds no notice.
        if(_m_ucMessageNoticeCache != null) {
            return _m_ucMessageNoticeCache.popItem();
        }
        return null;
    }

    // 释放对象回缓冲队列
    public void pushQuickMessageNoticeItem(WCGGGUIWndBattleQuickMessageNoticeItem _wndItem) {
        // Null items are ignored, and without a cache the item is not returned anywhere.
        if(_wndItem == null) {
            return;
        }

        if(_m_ucMessageNoticeCache != null) {
            _m_ucMessageNoticeCache.pushBackCacheItem(_wndItem);
        }
    }

    /// <summary>
    /// 添加新快捷消息
    /// </summary>
    public void addNewNotice(_AWCGOpponent _player, WCGQuickMessageRefObj _messageRef) {
        // Messages are dropped when the grid was never built.
        if(_m_wMessageNoticeGrid != null) {
            _m_wMessageNoticeGrid.addItem(_player, _messageRef);
        }
    }
}
