/*
 * A single quick message notice showing the sender's icon and name, the translated message text
 * and a tint chosen by the sender's group id. After the text is set, _fixSize lets the backing
 * panel fit the text. playerShow plays the notice animation and schedules the done callback
 * through the mono task manager. The callback runs after showTime when an animation exists and
 * after 2 seconds when it does not. Each show resets the scale to 1, so pooled items start at full
 * size.
 */
using UnityEngine;

public class WCGGGUIWndBattleQuickMessageNoticeItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleQuickMessageNoticeItem> {

    #region logic_member
    // 玩家头像
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon = null;

    // 表演持续时间
    private float showTime = 0;
    #endregion

    public WCGGGUIWndBattleQuickMessageNoticeItem(WCGGGUIMonoBattleQuickMessageNoticeItem _wnd) : base(_wnd) { }

    /// <summary>
    /// Resetting the scale to 1 on each show undoes any scale set while the item was last used from
    /// the pool.
    /// </summary>
    protected override void _onShowWnd() {
        if(_m_wPlayerIcon != null) {
            _m_wPlayerIcon.showWnd();
        }

        setSelfScale(1.0f);
    }
    protected override void _onHideWnd() { }

    protected override void _onReset() {
        if(_m_wPlayerIcon != null) {
            _m_wPlayerIcon.resetWnd();
        }
    }
    protected override void _onDiscard() {
        if(_m_wPlayerIcon != null) {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;
    }
    /// <summary>
    /// The player icon wrapper is created only when the mono has playerIcon.
    /// </summary>
    protected override void _onWndInitDone() {
        if(wnd == null)
            return;

        if(wnd.playerIcon != null) {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.playerIcon);
        }

        // Any positive appear_anim_time is used as is, and otherwise 2 seconds applies. For
        // example, 0 gives 2.0 and 1.5 gives 1.5.
        showTime = (wnd.appear_anim_time > 0) ? wnd.appear_anim_time : 2.0f;
    }

    /// <summary>
    /// 设置快捷消息
    /// </summary>
    public void setMessageNotice(_AWCGOpponent _player, WCGQuickMessageRefObj _messageRef) {

        // 玩家刷新
        if(_player != null && _m_wPlayerIcon != null) {
            // The third argument is the "#*uid" language entry filled with the player's uid.
            _m_wPlayerIcon.setPlayerInfo(_player.playerHeadPic, _player.playerName,
                WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*uid", _player.uid), _player.iconBgk);
        }

        // 消息刷新
        if(wnd != null) {
            // A null message reference leaves the label empty.
            GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtMessage, _messageRef != null ? WCGSingleton<WCGTextTranslate>.instance.getLanguage(_messageRef.message_text) : string.Empty);
            if(_player != null) {
                // The tint is chosen by the sender's group id.
                wnd.setColor(_player.groupObj.id);
            }
        }

        // 嵌入底板修改条
        _fixSize();
    }

    /// <summary>
    /// 播放快捷消息动画表演
    /// </summary>
    public void playerShow(System.Action _onAnimDone) {
        // 播放动画
        if(wnd.anim == null) {
            // Without an animation the callback is scheduled after a fixed 2 seconds.
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(_onAnimDone), 2.0f);
        } else {
            // Stopping first makes a reused item replay its animation from the start.
            if(wnd.anim.isPlaying) {
                wnd.anim.Stop();
            }
            wnd.anim.Play();
            if(_onAnimDone != null) {
                // With an animation, the callback waits showTime and is scheduled only when one
                // was given.
                GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(_onAnimDone), showTime);
            }
        }
    }

    // 修理底板尺寸
    private void _fixSize() {
        // Does nothing when there is no size-fix helper.
        if(wnd == null
            || wnd.messageTextSizeFix == null) {
            return;
        }

        wnd.messageTextSizeFix.fixTransformSize();
    }

    /// <summary>
    /// Applies the scale to the whole item window.
    /// </summary>
    public void setSelfScale(float _scale) {
        GarvaFen.ALUGUICommon.setUIObjScale(wnd, _scale);
    }
}
