/*
 * Runs the two side bars of the main screen, each a singleton window on the NORMAL layer whose
 * prefab loads through WCGGameResCore. Once the prefab exists, _onWndInitDone binds the buttons
 * and wraps the red-tip monos, unlock items and (right bar only) activity buttons in helper
 * windows. _onShowWnd subscribes to WinMsg messages and manager events and then refreshes every
 * tip; _onHideWnd removes the same handlers, and _onReset and _onDiscard release the wrappers. Tip
 * counts are read from manager singletons when needed, and button clicks queue views through
 * WCGGUIQueueMgr rather than opening them directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using GarvaFen;

/// <summary>
/// Left bar: shows red tips for the card atlas, shop, guild, backpack and achievement entries, and
/// answers tutorial rect lookups for its unlock items.
/// </summary>
public class WCGGGUIWndMainLeftBar : _AWCGGGUIBasicWnd<WCGGGUIMonoMainLeftBar>
{
    /// <summary>
    /// Created eagerly when the class loads; the instance getter creates a new one only if this
    /// field is null.
    /// </summary>
    private static WCGGGUIWndMainLeftBar _g_instance = new WCGGGUIWndMainLeftBar();         // 唯一实例

    private WCGGGUIWndCommonRedTip _m_wCardCanUpgradeRedTipWnd;
    private WCGGGUIWndCommonRedTip _m_wCardNewUnlockRedTipWnd;
    private WCGGGUIWndCommonRedTip _m_wShopTipWnd;
    private WCGGGUIWndCommonRedTip _m_wGuildRedTipWnd;
    private WCGGGUIWndCommonRedTip _m_wGuildCanDonateTipWnd;
    private WCGGGUIWndCommonRedTip _m_wBackpackRedTipWnd;
    private WCGGGUIWndCommonRedTip _m_wEpigraphRedTipWnd;
    private WCGGGUIWndCommonRedTip _m_wAchievementTipWnd;
    /// <summary>
    /// Built in _onWndInitDone in the same order as wnd.unlockItemList and searched by
    /// getUIRectWithLockFuncType; it is null before init and after discard.
    /// </summary>
    private List<WCGGGUIWndBaseUnlockFunction> _m_lUnlockList;

    #region property

    // 唯一实例
    public static WCGGGUIWndMainLeftBar instance
    {
        get
        {
            if (null == _g_instance)
            { _g_instance = new WCGGGUIWndMainLeftBar(); }
            return _g_instance;
        }
    }

    /// <summary>
    /// mono预设路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoMainLeftBar.assetPath; }
    }

    /// <summary>
    /// mono物体名
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoMainLeftBar.objName; }
    }

    /// <summary>
    /// 资源核心
    /// </summary>
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    #endregion

    /// <summary>
    /// Both bars sit on the NORMAL window layer.
    /// </summary>
    public WCGGGUIWndMainLeftBar() : base(EALUIWndLayer.NORMAL)
    { }

    /// <summary>
    /// Handlers are added on each show and removed on each hide, so they must stay paired; an extra
    /// += here without a matching -= would make a bag change fire the handler twice.
    /// </summary>
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);

        _refreshWindow();

        // All three bag events go to _refreshBagRedTip, which recomputes only the backpack tip.
        WCGSingleton<WCGBagMgr>.instance.addItemEvent += _refreshBagRedTip;
        WCGSingleton<WCGBagMgr>.instance.updateItemEvet += _refreshBagRedTip;
        WCGSingleton<WCGBagMgr>.instance.removeItemEvent += _refreshBagRedTip;
    }

    protected override void _onHideWnd()
    {
        // Removes exactly the handlers that _onShowWnd added; method-group delegates for the same
        // instance method compare equal, so -= finds them.
        WinMsg.UnregisterMsg(WinMsgType.CARD_ATLAS_CHIP_CHG, _onCardChipChanged);

        WCGSingleton<WCGBagMgr>.instance.addItemEvent -= _refreshBagRedTip;
        WCGSingleton<WCGBagMgr>.instance.updateItemEvet -= _refreshBagRedTip;
        WCGSingleton<WCGBagMgr>.instance.removeItemEvent -= _refreshBagRedTip;
    }

    /// <summary>
    /// Null checks are needed because each wrapper exists only if its mono was assigned in the
    /// prefab. The unlock list is emptied but kept, so lookups return false with an empty rect
    /// until _onWndInitDone fills it again.
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_wCardCanUpgradeRedTipWnd)
        { _m_wCardCanUpgradeRedTipWnd.resetWnd(); }

        if (null != _m_wCardNewUnlockRedTipWnd)
        { _m_wCardNewUnlockRedTipWnd.resetWnd(); }

        if (null != _m_wShopTipWnd)
        { _m_wShopTipWnd.resetWnd(); }

        if (null != _m_wGuildRedTipWnd)
        { _m_wGuildRedTipWnd.resetWnd(); }

        if (null != _m_wGuildCanDonateTipWnd)
        { _m_wGuildCanDonateTipWnd.resetWnd(); }

        if (null != _m_wBackpackRedTipWnd)
        { _m_wBackpackRedTipWnd.resetWnd(); }

        if (null != _m_wEpigraphRedTipWnd)
        { _m_wEpigraphRedTipWnd.resetWnd(); }

        if (null != _m_wAchievementTipWnd)
        { _m_wAchievementTipWnd.resetWnd(); }

        if (null != _m_lUnlockList)
        { _m_lUnlockList.Clear(); }
    }

    /// <summary>
    /// Discards each wrapper and sets its field to null. The unlock list also becomes null, which
    /// the null check in getUIRectWithLockFuncType handles.
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_wCardCanUpgradeRedTipWnd)
        { _m_wCardCanUpgradeRedTipWnd.discard(); }

        _m_wCardCanUpgradeRedTipWnd = null;

        if (null != _m_wCardNewUnlockRedTipWnd)
        { _m_wCardNewUnlockRedTipWnd.discard(); }

        _m_wCardNewUnlockRedTipWnd = null;

        if (null != _m_wShopTipWnd)
        { _m_wShopTipWnd.discard(); }

        _m_wShopTipWnd = null;

        if (null != _m_wGuildRedTipWnd)
        { _m_wGuildRedTipWnd.discard(); }

        _m_wGuildRedTipWnd = null;

        if (null != _m_wGuildCanDonateTipWnd)
        { _m_wGuildCanDonateTipWnd.discard(); }

        _m_wGuildCanDonateTipWnd = null;

        if (null != _m_wBackpackRedTipWnd)
        { _m_wBackpackRedTipWnd.discard(); }

        _m_wBackpackRedTipWnd = null;

        if (null != _m_wEpigraphRedTipWnd)
        { _m_wEpigraphRedTipWnd.discard(); }

        _m_wEpigraphRedTipWnd = null;

        if (null != _m_wAchievementTipWnd)
        { _m_wAchievementTipWnd.discard(); }

        _m_wAchievementTipWnd = null;

        if (null != _m_lUnlockList)
        { _m_lUnlockList.Clear(); }
        _m_lUnlockList = null;
    }

    /// <summary>
    /// Does nothing without a wnd. Otherwise it binds the seven buttons and creates only the
    /// red-tip wrappers whose monos exist, which is why every _show method checks its wrapper for
    /// null.
    /// </summary>
    protected override void _onWndInitDone()
    {
        // 检查wnd
        if (null == wnd)
        { return; }

        ALUGUICommon.combineBtnClick(wnd.btnCardAtlas, _onClickCardAtlas);
        ALUGUICommon.combineBtnClick(wnd.shopBtn, _onClickShopBtn);
        ALUGUICommon.combineBtnClick(wnd.wonderfulVideoBtn, _onLiveBtnClick);
        ALUGUICommon.combineBtnClick(wnd.btnGuild, _onGuildBtnClick);
        ALUGUICommon.combineBtnClick(wnd.btnBoxShop, _onClickBoxShopBtn);
        ALUGUICommon.combineBtnClick(wnd.btnAchievement, _onClickAchievement);
        ALUGUICommon.combineBtnClick(wnd.btnBackpack, _onBagBtnClick);

        if (null != wnd.monoAtlasCanUpgradeRedTip)
        { _m_wCardCanUpgradeRedTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoAtlasCanUpgradeRedTip); }

        if (null != wnd.monoAtlasNewUnlockRedTip)
        { _m_wCardNewUnlockRedTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoAtlasNewUnlockRedTip); }

        if (null != wnd.monoShopRedTip)
        { _m_wShopTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoShopRedTip); }

        if (null != wnd.monoGuildRedTip)
        { _m_wGuildRedTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoGuildRedTip); }

        if (null != wnd.monoCanDonateTip)
        { _m_wGuildCanDonateTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoCanDonateTip); }

        if (null != wnd.monoBackpackRedTip)
        { _m_wBackpackRedTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoBackpackRedTip); }

        if (null != wnd.monoEpigraphRedTip)
        { _m_wEpigraphRedTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoEpigraphRedTip); }

        if (null != wnd.monoAchievementRedTip)
        { _m_wAchievementTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoAchievementRedTip); }

        // Created even when the prefab has no unlock items, so after init the lookup sees an empty
        // list rather than null.
        _m_lUnlockList = new List<WCGGGUIWndBaseUnlockFunction>();
        if (null != wnd.unlockItemList)
        {
            for (int i = 0; i < wnd.unlockItemList.Count; ++i)
            {
                _m_lUnlockList.Add(new WCGGGUIWndBaseUnlockFunction(wnd.unlockItemList[i]));
            }
        }
    }

    /// <summary>
    /// The screen rect of the unlock item of the function type, for tutorial notices; false with an
    /// empty rect when the bar has no such item.
    /// </summary>
    public bool getUIRectWithLockFuncType(EWCGLockFuncType _lockFuncType, out Rect _rect)
    {
        // Linear scan where the first item with a matching type wins: if two items share a type,
        // only the earlier one's getUIRect result and rect are returned.
        if (null != _m_lUnlockList)
        {
            WCGGGUIWndBaseUnlockFunction item = null;
            for (int i = 0; i < _m_lUnlockList.Count; i++)
            {
                item = _m_lUnlockList[i];
                if (null != item && item.UnlockFuncType == _lockFuncType)
                {
                    return item.getUIRect(out _rect);
                }
            }
        }
        // The out parameter must be set on every path, so the not-found case gives a default Rect.
        _rect = new Rect();
        return false;
    }

    #region 红点刷新

    private void _refreshBagRedTip(WCGBagItem _item)
    {
        // Skips the work while the bar is not shown.
        if (false == isShow)
        { return; }

        _showBackpackRedTip();
    }

    /// <summary>
    /// Recomputes every tip in one pass; it is called on show so the tips match the managers'
    /// current state.
    /// </summary>
    private void _refreshWindow()
    {
        this._showAtlasRedTip();
        this._showShopRedTip();
        this._showBackpackRedTip();
        this._showGuildRedTip();
        this._showEpigraphRedTip();
        this._showBoxShopRedTip();
        this._showAchievementRedTip();
    }

    /// <summary>
    /// The two atlas tips are mutually exclusive: the new-unlock tip is set first, and its callback
    /// sets the upgrade tip.
    /// </summary>
    private void _showAtlasRedTip()
    {
         _showCardNewUnlockRedTip(_show =>
        {
            _showCardCanUpgradeRedTip(_show);
        });
    }

    /// <summary>
    /// Without a new-unlock wrapper, nothing suppresses the upgrade tip, so the callback gets the
    /// can-update check directly.
    /// </summary>
    private void _showCardNewUnlockRedTip(Action<bool> _action)
    {
        if (null == _m_wCardNewUnlockRedTipWnd)
        {
            if (null != _action) { _action(WCGSingleton<WCGCardInfoMgr>.instance.checkHasCardCanUpdate()); }

            return;
        }

        bool _hasNewUnlock = WCGSingleton<WCGCardInfoMgr>.instance.checkHasNewCardUnlock();
        this._m_wCardNewUnlockRedTipWnd.showRedTipNum(_hasNewUnlock ? 1 : 0);

        // Example: a new unlock exists → new tip 1, callback false → upgrade tip 0; no new unlock
        // and a card can update → new tip 0, upgrade tip 1.
        if (null != _action) { _action(_hasNewUnlock ? false : WCGSingleton<WCGCardInfoMgr>.instance.checkHasCardCanUpdate()); }
    }

    private void _showCardCanUpgradeRedTip(bool _show)
    {
        if (null == this._m_wCardCanUpgradeRedTipWnd)
        { return; }
        this._m_wCardCanUpgradeRedTipWnd.showRedTipNum(_show ? 1 : 0);
    }

    /// <summary>
    /// The count is 0, 1 or 2, one for each shop flagging a flash icon; e.g. only the daily shop
    /// flagged → 1.
    /// </summary>
    private void _showShopRedTip()
    {
        if (null == this._m_wShopTipWnd)
        { return; }

        int _redTipNum = 0;
        if (LANRARIADailyShopMgr.instance.IsHaveFlashIcon)
        { ++_redTipNum; }

        if (LANRARIASilverShopMgr.instance.IsHaveFlashIcon)
        { ++_redTipNum; }

        this._m_wShopTipWnd.showRedTipNum(_redTipNum);
    }

    private void _showBackpackRedTip()
    {
        if (null != _m_wBackpackRedTipWnd)
        { _m_wBackpackRedTipWnd.showRedTipNum(WCGSingleton<WCGBagRedTipMgr>.instance.getBagRedTipNum()); }
    }

    /// <summary>
    /// Same chain pattern as the atlas: the main guild tip decides first, and the callback sets the
    /// donate tip count.
    /// </summary>
    private void _showGuildRedTip()
    {
        _showCanSendDonateTip(_num => 
        {
            _showCanDonateTip(_num);
        });
    }

    /// <summary>
    /// Without the main guild wrapper, the donate tip gets canDonateReqNum(), or 0 when the player
    /// has no guild.
    /// </summary>
    private void _showCanSendDonateTip(Action<int> _action)
    {
        if (null == _m_wGuildRedTipWnd)
        {
            if (null != _action) { _action(WCGSingleton<WCGGuildMgr>.instance.HasGuild() ? WCGSingleton<WCGGuildMgr>.instance.guild.canDonateReqNum() : 0); }
            return;
        }

        // HasGuild is tested first, so the short-circuit && never touches guild when there is
        // none.
        bool bShowRedTip = WCGSingleton<WCGGuildMgr>.instance.HasGuild() && (WCGSingleton<WCGGuildMgr>.instance.guild.isCanSendDonateReq()
            || LANRARIAGuildShopMgr.instance.IsHaveFlashIcon);

        this._m_wGuildRedTipWnd.showRedTipNum(bShowRedTip ? 1 : 0);
        // Example: in a guild with no donate request to send and no guild-shop flash → main tip 0
        // and donate tip canDonateReqNum(); if either is true → main tip 1 and donate tip 0; no
        // guild → both 0.
        if (null != _action)
        {
            if (false == bShowRedTip && WCGSingleton<WCGGuildMgr>.instance.HasGuild())
            { _action(WCGSingleton<WCGGuildMgr>.instance.guild.canDonateReqNum()); }
            else
            { _action(0); }
        }
    }

    private void _showCanDonateTip(int _num)
    {
        if (null == _m_wGuildCanDonateTipWnd)
        { return; }

        this._m_wGuildCanDonateTipWnd.showRedTipNum(_num);
    }

    private void _showEpigraphRedTip()
    { }

    private void _showBoxShopRedTip()
    { }

    private void _showAchievementRedTip()
    {
        if (null != _m_wAchievementTipWnd)
        {
            // The achievement tip is the sum of the grow-up progress count and the achievement
            // count; e.g. 2 + 1 shows 3.
            _m_wAchievementTipWnd.showRedTipNum(WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.GetRedTipNum() + WCGSingleton<WCGAchieveMgr>.instance.getAchievementRedTipNum());
        }
    }

    #endregion

    #region 点击响应

    /// <summary>
    /// Each click handler queues a reusable main node for its view type instead of opening the view
    /// itself.
    /// </summary>
    private void _onClickCardAtlas(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.CARD_ATLAS));
    }

    private void _onClickShopBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.SHOP_DAILY));
    }

    private void _onLiveBtnClick(GameObject _go)
    {
        // Only this entry is gated: when the stage refuses entry to BATTLE_RECORD, the click does
        // nothing.
        if (!_checkClickEnable(EWCGUIViewType.BATTLE_RECORD))
            return;
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.BATTLE_RECORD));
    }

    private void _onGuildBtnClick(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.GUILD));
    }

    private void _onClickBoxShopBtn(GameObject _go)
    {
        
    }

    private void _onClickAchievement(GameObject _go)
    { 
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.GROW_UP)); 
    }

    private void _onBagBtnClick(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.BAG));
    }

    /** 判定入口开启权限
    */
    private bool _checkClickEnable(EWCGUIViewType _wndType)
    {
        // Passes on the stage's entry decision for the view type.
        if (false == WCGGStageMain.instance.judgeViewEnterEnable(_wndType))
            return false;

        return true;
    }

    #endregion

    #region 消息响应

    /// <summary>
    /// A card chip change can alter both the atlas tips and the guild donate tips, so both chains
    /// are re-run; the message arguments are ignored.
    /// </summary>
    private void _onCardChipChanged(params object[] objs)
    {
        _showAtlasRedTip();
        _showGuildRedTip();
    }

    #endregion
}

/// <summary>
/// Right bar: task red tip, activity entry buttons and the daily first-win display.
/// </summary>
public class WCGGGUIWndMainRightBar : _AWCGGGUIBasicWnd<WCGGGUIMonoMainRightBar>
{
    /// <summary>
    /// 活动按钮项
    /// </summary>
    public class WCGGGUIWndActivityButton : _ATWCGGGUIWndToggleItem<WCGGGUIMonoCommonToggle>
    {
        /// <summary>
        /// Fixed at construction from the mono; the right bar never creates a button whose type is
        /// NONE.
        /// </summary>
        private EWCGActivityType _m_eType;
        /// <summary>
        /// When true, the button stays visible even when no activity of its type can be shown.
        /// </summary>
        private bool _m_bShowWhenEmpty;

        /// <summary>
        /// The right bar sets this to _onClickActivityButton; it is cleared on discard.
        /// </summary>
        public Action<EWCGActivityType> clickSelectDelegate;

        public WCGGGUIWndActivityButton(WCGGGUIActivityButtonMono _monoData) : base(_monoData.wndMono)
        {
            this._m_eType = _monoData.type;
            this._m_bShowWhenEmpty = _monoData.showWhenEmpty;
        }

        /// <summary>
        /// Base cleanup runs first, then the delegate is dropped so a discarded button keeps no
        /// reference to the bar.
        /// </summary>
        protected override void _onDiscard()
        {
            base._onDiscard();
            clickSelectDelegate = null;
        }

        /// <summary>
        /// Reports this button's activity type; a click with no delegate does nothing.
        /// </summary>
        protected override void _onClickSelectButton(GameObject _go)
        {
            if (null != clickSelectDelegate)
            { clickSelectDelegate(_m_eType); }
        }

        /// <summary>
        /// Shows or hides the button from the activities of its type that isShow() allows, and sets
        /// the red tip from that same filtered list. Example: two showable activities → shown, with
        /// the manager's tip count for those two; none and _m_bShowWhenEmpty false → hidden.
        /// </summary>
        public void refresh()
        {
            if (null == wnd)
            { return; }

            List<WCGActivityInfo> _list = WCGSingleton<WCGActivityMgr>.instance.getActivityList(_activity => 
            {
                return _activity.activityType == _m_eType && _activity.isCanShow();
            });

            if (_m_bShowWhenEmpty || _list.Count > 0)
            {
                this.showWnd();
                this.showRedTipNum(WCGSingleton<WCGActivityMgr>.instance.getActivityRedTipNum(_list));
            }
            else
            { this.hideWnd(); }
        }
    }

    private WCGGGUIWndCommonRedTip _m_wTaskRedTipWnd;
    /// <summary>
    /// Filled and used like the left bar's unlock list, but nothing in the shown code looks it up.
    /// </summary>
    private List<WCGGGUIWndBaseUnlockFunction> _m_lUnlockList;
    /// <summary>
    /// Its order follows wnd.activityButtonList with invalid entries skipped, so indices can differ
    /// from the prefab list.
    /// </summary>
    private List<WCGGGUIWndActivityButton> _m_lActivityBtnList;

    private static WCGGGUIWndMainRightBar _g_instance = new WCGGGUIWndMainRightBar();         // 唯一实例

    #region property

    // 唯一实例
    public static WCGGGUIWndMainRightBar instance
    {
        get
        {
            if (null == _g_instance)
            { _g_instance = new WCGGGUIWndMainRightBar(); }
            return _g_instance;
        }
    }

    /// <summary>
    /// mono预设路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoMainRightBar.assetPath; }
    }

    /// <summary>
    /// mono物体名
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoMainRightBar.objName; }
    }

    /// <summary>
    /// 资源核心
    /// </summary>
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    #endregion

    public WCGGGUIWndMainRightBar() : base(EALUIWndLayer.NORMAL)
    { }

    /// <summary>
    /// CheckNeedResetDailyFirstWinInfo runs before the reward-change subscription and before
    /// _refreshWindow reads DailyFirstWinInfo.
    /// </summary>
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.ON_RET_TASK_INFO_LIST, _onRetTaskInfoList);
        WinMsg.RegisterMsg(WinMsgType.ON_TASK_UPDATE, _onTaskUpdate);
        WinMsg.RegisterMsg(WinMsgType.ON_TASK_ACTIVE_BOX_STATE_CHG, _onTaskActiveBoxStateChg);

        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerInfoChg);
        WCGSingleton<WCGTaskMgr>.instance.onRefreshReaminCountDonwEnd += _onRefreshReaminCountDonwEnd;

        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, this._onActivityUpdate);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTIVITY_START, this._onActivityStart);

        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.CheckNeedResetDailyFirstWinInfo();
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.AcFirstWinRewardChg += this._RefreshDailyFirstVictoryState;

        _refreshWindow();
    }

    /// <summary>
    /// Must mirror _onShowWnd one for one, including the two manager events, or handlers pile up
    /// across show cycles.
    /// </summary>
    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_RET_TASK_INFO_LIST, _onRetTaskInfoList);
        WinMsg.UnregisterMsg(WinMsgType.ON_TASK_UPDATE, _onTaskUpdate);
        WinMsg.UnregisterMsg(WinMsgType.ON_TASK_ACTIVE_BOX_STATE_CHG, _onTaskActiveBoxStateChg);

        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerInfoChg);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_UPDATE, this._onActivityUpdate);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTIVITY_START, this._onActivityStart);
        WCGSingleton<WCGTaskMgr>.instance.onRefreshReaminCountDonwEnd -= this._onRefreshReaminCountDonwEnd;
        WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.AcFirstWinRewardChg -= this._RefreshDailyFirstVictoryState;
    }

    /// <summary>
    /// Resets each activity button and then empties the list, so later activity refreshes iterate
    /// over nothing.
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_wTaskRedTipWnd)
        { _m_wTaskRedTipWnd.resetWnd(); }

        if (null != _m_lUnlockList)
        { _m_lUnlockList.Clear(); }

        if (null != _m_lActivityBtnList)
        {
            for (int i = 0; i < _m_lActivityBtnList.Count; ++i)
            { _m_lActivityBtnList[i].resetWnd(); }
            _m_lActivityBtnList.Clear();
        }
    }

    /// <summary>
    /// Each activity button's discard also clears its clickSelectDelegate, releasing its link back
    /// to this bar.
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_wTaskRedTipWnd)
        { _m_wTaskRedTipWnd.discard(); }
        _m_wTaskRedTipWnd = null;

        if (null != _m_lUnlockList)
        { _m_lUnlockList.Clear(); }
        _m_lUnlockList = null;

        if (null != _m_lActivityBtnList)
        {
            for (int i = 0; i < _m_lActivityBtnList.Count; ++i)
            { _m_lActivityBtnList[i].discard(); }

            _m_lActivityBtnList.Clear();
            _m_lActivityBtnList = null;
        }
    }

    /// <summary>
    /// Binds the task and first-win buttons, then builds the unlock and activity wrapper lists;
    /// without a wnd none of these are created.
    /// </summary>
    protected override void _onWndInitDone()
    {
        // 检查wnd
        if (null == wnd)
        { return; }

        ALUGUICommon.combineBtnClick(wnd.btnTask, _onTaskBtnClick);
        ALUGUICommon.combineBtnClick(wnd.btnDailyFirstVictory, this._onClickDailyFirstVictoryBtn);

        if (null != wnd.monoTaskRedTip)
        { _m_wTaskRedTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoTaskRedTip); }

        _m_lUnlockList = new List<WCGGGUIWndBaseUnlockFunction>();
        if (null != wnd.unlockItemList)
        {
            for (int i = 0; i < wnd.unlockItemList.Count; ++i)
            {
                _m_lUnlockList.Add(new WCGGGUIWndBaseUnlockFunction(wnd.unlockItemList[i]));
            }
        }

        _m_lActivityBtnList = new List<WCGGGUIWndActivityButton>();
        if (null != wnd.activityButtonList)
        {
            WCGGGUIActivityButtonMono _buttonMono;
            WCGGGUIWndActivityButton _buttonWnd;
            for (int i = 0; i < wnd.activityButtonList.Count; ++i)
            {
                _buttonMono = wnd.activityButtonList[i];
                // Skips null entries, entries without a wnd mono and entries typed NONE, because a
                // button needs both a mono to wrap and a real activity type to filter and route
                // clicks.
                if (null == _buttonMono || null == _buttonMono.wndMono || EWCGActivityType.NONE == _buttonMono.type)
                { continue; }

                _buttonWnd = new WCGGGUIWndActivityButton(_buttonMono);
                _buttonWnd.clickSelectDelegate += this._onClickActivityButton; 

                _m_lActivityBtnList.Add(_buttonWnd);
            }
        }
    }

    /// <summary>
    /// Initial refresh on show covering the task tip, all activity buttons and the first-win state.
    /// </summary>
    private void _refreshWindow()
    {
        this._showTaskRedTip();
        this._onActivityUpdate();
        this._RefreshDailyFirstVictoryState();
    }

    #region 红点刷新

    private void _showTaskRedTip()
    {
        if (null != _m_wTaskRedTipWnd)
        { _m_wTaskRedTipWnd.showRedTipNum(WCGSingleton<WCGTaskMgr>.instance.getTaskRedTip()); }
    }

    /// <summary>
    /// The call in _refreshWindow has no arguments, so C# picks this parameterless overload over
    /// the params message handler (normal form is preferred to the expanded form). The handler
    /// below forwards here.
    /// </summary>
    private void _onActivityUpdate()
    {
        WCGGGUIWndActivityButton _buttonWnd;
        for (int i = 0; i < _m_lActivityBtnList.Count; ++i)
        {
            _buttonWnd = _m_lActivityBtnList[i];
            if (null == _buttonWnd)
            { continue; }

            _buttonWnd.refresh();
        }
    }

    /** 刷新每日首胜状态
    */
    private void _RefreshDailyFirstVictoryState()
    {
        // Without the wnd or its state list there is nothing to toggle.
        if (null == this.wnd || null == this.wnd.dailiyFirstVictoryStateInfoList)
            return;

        // Each entry's goShow is active only when its state equals the current one. Example:
        // current state FINISHED → entries marked FINISHED are shown and all others are hidden.
        var _state = WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyFirstWinInfo.State;
        for (int k = 0; k < this.wnd.dailiyFirstVictoryStateInfoList.Count; ++k)
        {
            if (null == this.wnd.dailiyFirstVictoryStateInfoList[k])
                continue;

            ALUGUICommon.setGameObjEnable(
                this.wnd.dailiyFirstVictoryStateInfoList[k].goShow,
                this.wnd.dailiyFirstVictoryStateInfoList[k].state == _state);
        }
    }

    #endregion

    #region 消息响应

    /// <summary>
    /// The task handlers ignore their arguments and only recompute the task tip.
    /// </summary>
    private void _onRetTaskInfoList(params object[] _objs)
    {
        _showTaskRedTip();
    }

    private void _onTaskUpdate(params object[] _objs)
    {
        _showTaskRedTip();
    }

    private void _onTaskActiveBoxStateChg(params object[] _objs)
    {
        _showTaskRedTip();
    }

    /// <summary>
    /// A player parameter change can affect both activity visibility and task tips, so both are
    /// refreshed.
    /// </summary>
    private void _onPlayerInfoChg(params object[] _objs)
    {
        this._onActivityUpdate();
        this._showTaskRedTip();
    }

    private void _onActivityUpdate(params object[] _objs)
    {
        this._onActivityUpdate();
    }

    private void _onActivityStart(params object[] _objs)
    {
        this._onActivityUpdate();
    }

    #endregion

    #region 点击响应

    private void _onTaskBtnClick(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.TASK));
    }

    private void _onClickDailyFirstVictoryBtn(GameObject _go)
    {
        // In FINISHED state the click requests the reward; in any other state it queues the
        // first-victory view.
        var _winInfo = WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.DailyFirstWinInfo;
        if (_winInfo.State == EWCGDailyFirstWinState.FINISHED)
            WCGSingleton<WCGClientTimeRefrshEventMgr>.instance.ReqFetchDailyFirstWinReward();
        else
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueDailyFirstVictoryNode());
    }

    /** 判定入口开启权限
    */
    private bool _checkClickEnable(EWCGUIViewType _wndType)
    {
        // Passes on the stage's entry decision for the view type, as in the left bar.
        if (false == WCGGStageMain.instance.judgeViewEnterEnable(_wndType))
        { return false; }
        return true;
    }

    #endregion

    /// <summary>
    /// The remaining time argument is unused; the countdown ending only triggers a task tip
    /// recount.
    /// </summary>
    private void _onRefreshReaminCountDonwEnd(long _leftTime)
    {
        _showTaskRedTip();
    }

    /// <summary>
    /// NORMAL opens ACTIVITY and GIFT opens GIFT_ACTIVITY; any other type queues nothing and writes
    /// an editor error log with the type.
    /// </summary>
    private void _onClickActivityButton(EWCGActivityType _type)
    {
        if (EWCGActivityType.NORMAL == _type)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.ACTIVITY));
        }

        else if (EWCGActivityType.GIFT == _type)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.GIFT_ACTIVITY));
        }

        else
        {
            WCGCommon.UnityEditorLog(EWCGLogType.ERROR, "点击活动入口, EWCGActivityType: " + _type);
        }
    }
}
