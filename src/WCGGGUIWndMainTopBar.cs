/*
 * A singleton top bar on the NORMAL layer. It shows currency counts, a friend red-dot count,
 * unread-mail state and battery/time, and it has friend, email and settings buttons that queue
 * views through WCGGUIQueueMgr. _onWndInitDone builds the sub-window wrappers from the mono's
 * references and subscribes to unread-mail notifications. _onShowWnd registers the friend messages
 * and the resource-change event, refreshes every part, and schedules WCGMainTopBarTaskMono one
 * second later; _onHideWnd removes those same registrations. The player resource list is created
 * in _onWndInitDone and read by _showPlayerRes and _onPlayerResCountChange without a null check,
 * so init has to run before the window is shown.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面顶部区域显示窗口，现在用于显示账号财富信息和邮件按钮
/// </summary>
public class WCGGGUIWndMainTopBar : _AWCGGGUIBasicWnd<WCGGGUIMonoMainTopBar>
{
    /// <summary>
    /// 单件对象
    /// </summary>
    private static WCGGGUIWndMainTopBar _g_instance = new WCGGGUIWndMainTopBar();

    /// <summary>
    /// 玩家资源列表
    /// </summary>
    private List<WCGGGUIWndCommonPlayerResItem> _m_wPlayerResList = null;
    /// <summary>
    /// 好友APP红点的子窗口，刷新角标红点显示用
    /// </summary>
    private WCGGGUIWndCommonRedTip _m_wFriendAppRedTipWnd = null;
    /// <summary>
    /// Holds one unlock wrapper per entry of wnd.unlockItemList. It is filled in _onWndInitDone,
    /// cleared on reset, and set to null on discard.
    /// </summary>
    private List<WCGGGUIWndBaseUnlockFunction> _m_lUnlockList;
    /// <summary>
    /// Created only when the mono supplies monoFpsAndPingSubWnd. It is reset and discarded along
    /// with the window.
    /// </summary>
    private WCGGGUIWndMainFpsAndPing _m_wBattleFpsAndPingSubWnd = null;
    /// <summary>
    /// Created only when the mono supplies monoSystemPowerAndTimeSubWnd. While it is null,
    /// ShowPowerAndTime does nothing.
    /// </summary>
    private WCGGGUIWndBattleSystemPowerAndTime _m_wBattleSystemPowerAndTimeSubWnd;

    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndMainTopBar()
        : base(EALUIWndLayer.NORMAL)
    {
    }

    /// <summary>
    /// 单件对象
    /// </summary>
    public static WCGGGUIWndMainTopBar instance
    {
        get
        {
            // Recreates the instance if the static field has been set to null.
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndMainTopBar();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// Mono即asset资源路径
    /// </summary>
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoMainTopBar.assetPath; }
    }
    /// <summary>
    /// 控件名
    /// </summary>
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoMainTopBar.objName; }
    }

    /// <summary>
    /// 资源配置
    /// </summary>
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// 自定义显示窗口行为
    /// </summary>
    protected override void _onShowWnd()
    {
        // Each of these handlers only redraws the friend red-dot count. Because they are
        // registered on show and unregistered in _onHideWnd with the same delegates, they update
        // the bar only while it is visible.
        WinMsg.RegisterMsg(WinMsgType.ON_ADD_APP, this._onAddFriendApp);
        WinMsg.RegisterMsg(WinMsgType.ON_REMOVE_APP, this._onRemoveFriendApp);
        WinMsg.RegisterMsg(WinMsgType.ON_FRIEND_CHAT_NOTIFY, _onFriendChatNOtify);

        // Paired with the -= in _onHideWnd. A second show without a hide in between would add the
        // handler twice.
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerResCountChange;

        // Runs after subscribing, so current values are drawn now and later changes arrive through
        // the handlers.
        this._refreshWindow();

        // Starts the one-second battery/time poll. The task re-adds itself only while isShow is
        // true.
        ALMonoTaskMgr.instance.addMonoTask(new WCGMainTopBarTaskMono(), 1f);
    }

    /// <summary>
    /// 自定义隐藏窗口行为
    /// </summary>
    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_ADD_APP, this._onAddFriendApp);
        WinMsg.UnregisterMsg(WinMsgType.ON_REMOVE_APP, this._onRemoveFriendApp);
        WinMsg.UnregisterMsg(WinMsgType.ON_FRIEND_CHAT_NOTIFY, _onFriendChatNOtify);

        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerResCountChange;   
    }
    /// <summary>
    /// 内部重置
    /// </summary>
    protected override void _onReset()
    {
        // Reset only clears the sub-windows' display. The wrapper objects stay alive so they can
        // be reused, unlike in _onDiscard.
        if (this._m_wFriendAppRedTipWnd != null)
        {
            this._m_wFriendAppRedTipWnd.resetWnd();
        }
        if (null != this._m_wPlayerResList)
        {
            for (int i = 0; i < this._m_wPlayerResList.Count; i++)
            {
                WCGGGUIWndCommonPlayerResItem resWnd = this._m_wPlayerResList[i];
                resWnd.resetWnd();
            }
        }
        if (null != _m_lUnlockList)
        {
            _m_lUnlockList.Clear();
        }
        if (null != _m_wBattleFpsAndPingSubWnd)
        {
            _m_wBattleFpsAndPingSubWnd.resetWnd();
        }
        if (null != _m_wBattleSystemPowerAndTimeSubWnd)
        {
            _m_wBattleSystemPowerAndTimeSubWnd.resetWnd();
        }
    }
    /// <summary>
    /// 内部放弃
    /// </summary>
    protected override void _onDiscard()
    {
        if (this._m_wFriendAppRedTipWnd != null)
        {
            this._m_wFriendAppRedTipWnd.discard();
        }
        // Set to null after discard so _showFriendRedTip and reset skip it.
        this._m_wFriendAppRedTipWnd = null;
        if (null != this._m_wPlayerResList)
        {
            for (int i = 0; i < this._m_wPlayerResList.Count; i++)
            {
                WCGGGUIWndCommonPlayerResItem resWnd = this._m_wPlayerResList[i];
                resWnd.discard();
            }
            // The list is cleared rather than set to null. _showPlayerRes and
            // _onPlayerResCountChange loop over it without a null check, so an empty list keeps
            // them harmless.
            this._m_wPlayerResList.Clear();
        }
        if (null != _m_lUnlockList)
        {
            _m_lUnlockList.Clear();
        }
        _m_lUnlockList = null;

        if (null != _m_wBattleFpsAndPingSubWnd)
        {
            _m_wBattleFpsAndPingSubWnd.discard();
        }
        _m_wBattleFpsAndPingSubWnd = null;

        if (null != _m_wBattleSystemPowerAndTimeSubWnd)
        {
            _m_wBattleSystemPowerAndTimeSubWnd.discard();
        }
        _m_wBattleSystemPowerAndTimeSubWnd = null;

        // This unsubscribe pairs with the += in _onWndInitDone rather than with hide. Unread-mail
        // updates therefore keep arriving while the bar is hidden, and _emailUpdate guards on wnd.
        WCGSingleton<LANRARIAEmailMgr>.instance.UnReadMailRemindAction -= _emailUpdate;
    }
    /// <summary>
    /// UI创建完毕后调用
    /// </summary>
    protected override void _onWndInitDone()
    {
        // Without the mono instance, no wrappers are built and nothing is subscribed.
        if (null == wnd)
        {
            return;
        }


        // Subscribes before the manual _emailUpdate call below, which seeds the display with the
        // current count.
        WCGSingleton<LANRARIAEmailMgr>.instance.UnReadMailRemindAction += _emailUpdate;
        //好友按钮
        ALUGUICommon.combineBtnClick(wnd.btnFriend, _onClickFriendBtn);

        if (wnd.emailMonoInfo != null)
        {
            ALUGUICommon.combineBtnClick(wnd.emailMonoInfo.mailSystemBtn, _onClickEmailBtnClick);
        }

        //好友APP红点的子窗口，刷新角标红点显示用
        if (null != wnd.monoFriendRedTip)
        {
            this._m_wFriendAppRedTipWnd = new WCGGGUIWndCommonRedTip(wnd.monoFriendRedTip);
        }

        //玩家资源列表
        this._m_wPlayerResList = new List<WCGGGUIWndCommonPlayerResItem>();
        if (null != wnd.monoResList)
        {
            WCGGGUIMonoResData resData = null;
            for (int i = 0; i < wnd.monoResList.Count; i++)
            {
                resData = wnd.monoResList[i];
                // Skips entries that are null, typed NONE, or missing their item mono. For
                // example, three entries where the second is NONE yield two wrappers.
                if (null == resData || EWCGCurrency.NONE == resData.resType || null == resData.monoResItem)
                {
                    continue;
                }
                this._m_wPlayerResList.Add(new WCGGGUIWndCommonPlayerResItem(resData));
            }
        }
        if (wnd.emailMonoInfo != null)
        {
            // Draws the current unread count immediately instead of waiting for the next
            // UnReadMailRemindAction.
            _emailUpdate(WCGSingleton<LANRARIAEmailMgr>.instance.NotReadEmailNum);
        }


        _m_lUnlockList = new List<WCGGGUIWndBaseUnlockFunction>();

        if (null != wnd.unlockItemList)
        {
            for (int i = 0; i < wnd.unlockItemList.Count; ++i)
            {
                _m_lUnlockList.Add(new WCGGGUIWndBaseUnlockFunction(wnd.unlockItemList[i]));
            }
        }

        //FPS PING
        if (this.wnd.monoFpsAndPingSubWnd != null)
        {
            _m_wBattleFpsAndPingSubWnd = new WCGGGUIWndMainFpsAndPing(wnd.monoFpsAndPingSubWnd);
        }

        if (this.wnd.monoSystemPowerAndTimeSubWnd != null)
        {
            _m_wBattleSystemPowerAndTimeSubWnd = new WCGGGUIWndBattleSystemPowerAndTime(wnd.monoSystemPowerAndTimeSubWnd);
        }

        //设置按钮
        ALUGUICommon.combineBtnClick(wnd.settingsBtn, _onSettingsBtnClick);
    }

    /// <summary>
    /// 刷新显示窗口内容
    /// </summary>
    private void _refreshWindow()
    {
        this._showPlayerRes();
        this._showFriendRedTip();
        ShowPowerAndTime();
    }

    /// <summary>
    /// 显示玩家资源数值
    /// </summary>
    private void _showPlayerRes()
    {
        WCGGGUIWndCommonPlayerResItem resWnd = null;
        // Each wrapper asks the resource manager for the value of its own resType.
        for (int i = 0; i < this._m_wPlayerResList.Count; i++)
        {
            resWnd = this._m_wPlayerResList[i];
            resWnd.setItem(WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(resWnd.resType));
        }
    }

    /// <summary>
    /// 显示好友应用的红点计数
    /// </summary>
    private void _showFriendRedTip()
    {
        if (null != this._m_wFriendAppRedTipWnd)
        {
            // This single count is what the add-app, remove-app and chat-notify handlers all
            // refresh.
            this._m_wFriendAppRedTipWnd.showRedTipNum(WCGSingleton<WCGFriendMgr>.instance.getFriendRedTipCount());
        }
    }
    /// <summary>
    /// 显示FPS和PING值
    /// </summary>
    private void _showFpsAndPing()
    {
    }

    /// <summary>
    /// 显示电池和时间
    /// </summary>
    public void ShowPowerAndTime()
    {
        // Called on show and once per second by WCGMainTopBarTaskMono. It does nothing when the
        // sub-window was not created.
        if (_m_wBattleSystemPowerAndTimeSubWnd != null)
        {
            _m_wBattleSystemPowerAndTimeSubWnd.UpdateSystemTimeAndPower();
        }
    }
	
    /// <summary>
    /// 收到有得好友APP
    /// </summary>
    /// <param name="_objs"></param>
    private void _onAddFriendApp(params object[] _objs)
    {
        this._showFriendRedTip();
    }

    /// <summary>
    /// 收到有得好友APP删除了
    /// </summary>
    /// <param name="_objs"></param>
    private void _onRemoveFriendApp(params object[] _objs)
    {
        this._showFriendRedTip();
    }

    private void _onFriendChatNOtify(params object[] _objs)
    {
        //显示整体红点
        _showFriendRedTip();
    }

    private void _onPlayerResCountChange(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        WCGGGUIWndCommonPlayerResItem item = null;
        // Updates only the first wrapper whose resType matches, then stops because of the break.
        // _srcValue is not used.
        for (int i = 0; i < _m_wPlayerResList.Count; ++i)
        {
            item = _m_wPlayerResList[i];
            if (item == null)
            {
                continue;
            }
            if (item.resType == _type)
            {
                item.setItem(_nowValue);
                break;
            }
        }
    }


    private void _emailUpdate(int _unReadNum)
    {
        if (wnd == null || wnd.emailMonoInfo == null)
        {
            return;
        }

        // Writes the raw unread count into the label.
        ALUGUICommon.setLabelTxt(wnd.emailMonoInfo.unReadNumText, _unReadNum);

        for (int i = 0; i < wnd.emailMonoInfo.unReadMailShowList.Count; ++i)
        {
            // The unread group and the read group are toggled in opposite directions. With 3
            // unread, the unread objects are on and the read objects off; with 0, or any negative
            // value, it is the reverse.
            ALUGUICommon.setGameObjEnable(wnd.emailMonoInfo.unReadMailShowList[i], _unReadNum > 0);
        }


        for (int i = 0; i < wnd.emailMonoInfo.ReadMailShowList.Count; ++i)
        {
            ALUGUICommon.setGameObjEnable(wnd.emailMonoInfo.ReadMailShowList[i], _unReadNum <= 0);
        }
    }

    private void _onClickEmailBtnClick(GameObject go)
    {
        // Queues the email view through the GUI queue instead of opening it directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.EMAIL));
    }
    /// <summary>
    /// 响应好友按钮
    /// </summary>
    /// <param name="_go"></param>
    private void _onClickFriendBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(EWCGUIViewType.FRIEND));
    }

    public void _onSettingsBtnClick(GameObject _btn)
    {
        // Queues a settings node. This handler is public, unlike the other button handlers.
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueSettingsNode());
    }
}

/// <summary>
/// Polling task that refreshes battery and time once per second while the top bar is shown.
/// </summary>
public class WCGMainTopBarTaskMono : _IALBaseMonoTask
{
    public WCGMainTopBarTaskMono()
    {
    }

    public void deal()
    {
        // Stops the chain once the bar is hidden by not re-adding itself. The next _onShowWnd
        // schedules a new task.
        if (!WCGGGUIWndMainTopBar.instance.isShow)
        {
            return;
        }
        WCGGGUIWndMainTopBar.instance.ShowPowerAndTime();
        // Re-adds the same instance to run again one second later.
        ALMonoTaskMgr.instance.addMonoTask(this, 1f);
    }
}
