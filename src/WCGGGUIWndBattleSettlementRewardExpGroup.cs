/*
 * Animates the player's experience gain after a battle, starting from the pre-battle level and exp
 * in the result and feeding realAddExp into the level bar one level at a time. Each chunk is the
 * part of the remaining exp that fits in the current level. A lerp task animates the bar while a
 * looping sound plays. When a chunk ends, _addDone either levels up (refresh, level-up animation,
 * unlock-function scene) or asks _checkAddExp for the next chunk. When nothing remains, or the
 * level has a negative cap, the callback given to ShowExp hands control back to the caller.
 * _m_lOpSerialize is bumped on show and for each chunk, and is handed to each lerp task.
 */
using System;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndBattleSettlementRewardExpGroup : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleSettlementExpGroup>
{
    /// <summary>
    /// 头像
    /// </summary>
    private WCGGGUIWndPlayerIcon _m_wPlayerIcon;
    
    /// <summary>
    /// 进度条动画序列号
    /// </summary>
    private long _m_lOpSerialize = 0;

    /// <summary>
    /// 战斗结算信息
    /// </summary>
    private WCGBattleResultInfo _m_resultInfo;

    /// <summary>
    /// 当前等级
    /// </summary>
    private long _m_lCurLevel;
    /// <summary>
    /// 当前经验
    /// </summary>
    private long _m_lCurExp;
    /// <summary>
    /// 当前等级经验上限
    /// </summary>
    private long _m_lCurLevelMaxExp;
    /// <summary>
    /// 剩余需要结算的经验
    /// </summary>
    private long _m_lRemainAddExp;
    /// <summary>
    /// 动画播放完成回调
    /// </summary>
    private Action _m_acOnRefreshDone;

    /// <summary>
    /// 结算经验增加音效持续中
    /// </summary>
    private bool _m_expAdding = false;

    public WCGGGUIWndBattleSettlementRewardExpGroup(WCGGGUIMonoBattleSettlementExpGroup _wnd) : base(_wnd)
    {}

    protected override void _onShowWnd()
    {
        // Bumped on each show, so a lerp task created earlier carries an older serial than the
        // current one.
        _m_lOpSerialize += 1;
    }

    protected override void _onHideWnd()
    {
        // The looping exp sound task is given a getter for this flag, which is cleared here, in
        // _addDone and on reset.
        _m_expAdding = false;
    }

    protected override void _onReset()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.resetWnd();
        }
        _m_acOnRefreshDone = null;
        _m_lOpSerialize = 0;
        _m_expAdding = false;
    }

    protected override void _onDiscard()
    {
        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.discard();
        }
        _m_wPlayerIcon = null;

        _m_acOnRefreshDone = null;
        _m_lOpSerialize = 0;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        if (null != wnd.monoPlayerIcon)
        {
            _m_wPlayerIcon = new WCGGGUIWndPlayerIcon(wnd.monoPlayerIcon);
        }

        _m_lOpSerialize = 0;
    }

    public void ShowExp(Action _acRefreshDone)
    {
        // Stores the callback first, so both the missing-result path and the final _checkAddExp
        // can report through it.
        _m_acOnRefreshDone = _acRefreshDone;
        _showExp();
    }

    private void _showExp()
    {
        // Reads the result again from BattleResultMgr rather than taking it from the caller. With
        // no result, the group hides and the callback still runs, so the sequence continues.
        _m_resultInfo = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
        if (_m_resultInfo == null)
        {
            hideWnd();
            if (_m_acOnRefreshDone != null)
            {
                _m_acOnRefreshDone();
            }
            return;
        }

        if (_m_wPlayerIcon != null)
        {
            _m_wPlayerIcon.setSelfInfo();
        }

        // Zero amounts leave their labels empty instead of showing a formatted zero.
        if (_m_resultInfo.srcAddExp != 0)
        {
            ALUGUICommon.setLabelTxt(wnd.textSrcExp, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*+Num", _m_resultInfo.srcAddExp));
        }
        else
        {
            ALUGUICommon.setLabelTxt(wnd.textSrcExp, string.Empty);
        }
        if (_m_resultInfo.expGuildPlus != 0)
        {
            ALUGUICommon.setLabelTxt(wnd.textGuildPlus, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_team_plus", _m_resultInfo.expGuildPlus));
        }
        else
        {
            ALUGUICommon.setLabelTxt(wnd.textGuildPlus, string.Empty);
        }

        // The animation starts from the pre-battle level and exp, with the full realAddExp still
        // to add.
        _m_lCurLevel = _m_resultInfo.lstPlayerLevel;
        _m_lCurExp = _m_resultInfo.lstPlayerExp;
        _m_lRemainAddExp = _m_resultInfo.realAddExp;

        WCGExplevelRefObj expLevelObj = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef(_m_lCurLevel);
        // A level missing from the exp table logs an error and returns without showing the group
        // or calling the done callback.
        if (expLevelObj == null)
        {
            Debug.LogError("配置表出错～取不到_lstLevel： " + _m_lCurLevel + "对应的WCGExplevelRefObj");
            return;
        }
        _m_lCurLevelMaxExp = expLevelObj.levle_exp;
        _refreshAll(false);
        _refreshWeekMaxTip();
        // The first chunk of exp starts from the callback passed to showWnd.
        showWnd(_checkAddExp);
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    private void _refreshAll (bool _showLevelUpArrow)
    {
        // 玩家等级
        _refreshLevel(_showLevelUpArrow);
        // A negative level cap means no further levelling: the bar is full, the add bar is empty,
        // and the max text replaces the numbers. _checkAddExp then finishes immediately for the
        // same reason.
        if (_m_lCurLevelMaxExp < 0)
        {
            // 经验的总进度条、计算后的进度条
            ALUGUICommon.setSliderTransScale(wnd.sldPlayerExp, 1.0f); // 显示满
            ALUGUICommon.setSliderTransScale(wnd.sldPlayerAddExp, 0.0f);
            ALUGUICommon.setLabelTxt(wnd.textPlayerExp, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*exp_max"));
        }
        else
        {
            // The add bar previews only what fits in this level. For example, cur 10, remaining 30
            // and cap 100 give 40/100 = 0.4, while cur 80 with remaining 50 adds 20 and fills the
            // bar.
            long rightAddExp = _m_lCurExp + _m_lRemainAddExp < _m_lCurLevelMaxExp ? _m_lRemainAddExp : _m_lCurLevelMaxExp - _m_lCurExp;
            // 经验的总进度条、计算后的进度条
            ALUGUICommon.setSliderTransScale(wnd.sldPlayerAddExp, (rightAddExp + _m_lCurExp) * 1f / _m_lCurLevelMaxExp);
            // 当前等级经验
            _refreshCurExp((int)_m_lCurExp);
        }
    }

    /// <summary>
    /// 刷新等级
    /// </summary>
    private void _refreshLevel(bool _showUpArrow)
    {
        // 玩家等级
        ALUGUICommon.setLabelTxt(wnd.textPlayerLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _m_lCurLevel));
        ALUGUICommon.setGameObjEnable(wnd.upArrow, _showUpArrow);
    }

    /// <summary>
    /// 刷新当前等级经验
    /// </summary>
    private void _refreshCurExp(int _newExp)
    {
        // This is also the lerp task's value callback, so _m_lCurExp follows the animated value;
        // _addDone compares that value with the cap.
        _m_lCurExp = _newExp;
        // 当前等级经验
        ALUGUICommon.setLabelTxt(wnd.textPlayerExp, string.Format("{0}/{1}", _m_lCurExp, _m_lCurLevelMaxExp));
        ALUGUICommon.setSliderTransScale(wnd.sldPlayerExp, _m_lCurExp * 1f / _m_lCurLevelMaxExp);
    }

    private void _checkAddExp()
    {
        if (_m_lRemainAddExp <= 0 || _m_lCurLevelMaxExp < 0)
        {
            if (_m_acOnRefreshDone != null)
            {
                _m_acOnRefreshDone();
            }
            return;
        }
        // 这里是经验增加的奖励单位
        long rightAddExp = _m_lCurExp + _m_lRemainAddExp < _m_lCurLevelMaxExp ? _m_lRemainAddExp : _m_lCurLevelMaxExp - _m_lCurExp;
        // Example: cur 80, cap 100, remaining 50. 130 does not fit, so this chunk is 20, 30 stays
        // for the next level, and the bar lerps from 80 to 100.
        _m_lRemainAddExp -= rightAddExp;
        playerExpLerp(rightAddExp);
    }

    /// <summary>
    /// 添加经验结束
    /// </summary>
    private void _addDone()
    {
        _m_expAdding = false;
        // 如果经验达到等级上限，则进入下一等级
        if (_m_lCurExp == _m_lCurLevelMaxExp)
        {
            // Level up happens only when the chunk ended exactly at the cap. The new level starts
            // at 0 exp with its own cap. The next chunk waits for the level-up animation and the
            // unlock-function scene, since that scene gets _checkAddExp as its callback.
            _m_lCurLevel += 1;
            _m_lCurExp = 0;

            WCGExplevelRefObj expLevelObj = WCGSingleton<WCGRefCoreMgr>.instance.expLevelMap.getRef(_m_lCurLevel);
            if (expLevelObj == null)
            {
                // Here, too, a missing table row ends the sequence without the done callback.
                Debug.LogError("配置表出错～取不到_lstLevel： " + _m_lCurLevel + "对应的WCGExplevelRefObj");
                return;
            }
            _m_lCurLevelMaxExp = expLevelObj.levle_exp;
            _refreshAll(true);    // 刷新显示
            _playLevelUpAnim(() =>
                             _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneUnlockFuncShow>.instance.showScene(_checkAddExp, _m_lCurLevel));
        }
        else
        {
            _checkAddExp();
        }
    }

    /// <summary>
    /// 经验值增加
    /// </summary>
    private void playerExpLerp(long _realAddExp)
    {
        if (null == wnd)
            return;

        // Each chunk gets a new serial. The lerp task receives this value, a getter for the live
        // serial, and a predicate that becomes true once the window is gone or hidden.
        _m_lOpSerialize++;
        // Lerps from the current exp to current plus chunk over exp_lerp_time, or 2.5 when that is
        // 0. It reports each value through _refreshCurExp and ends in _addDone.
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskLerpValueByTime(() =>
        {
            return null == wnd || !isShow;
        }, _m_lOpSerialize, (int)_m_lCurExp, (int)(_m_lCurExp + _realAddExp), wnd.exp_lerp_time == 0 ? 2.5f : wnd.exp_lerp_time,
        _refreshCurExp, () => _m_lOpSerialize, _addDone));
        _m_expAdding = true;
        // The sound task gets a getter for _m_expAdding, which _addDone clears when the chunk
        // ends.
        ALMonoTaskMgr.instance.addMonoTask (new WCGMonoTaskBattleCyclePlayAudio (wnd.exp_lerp_audio_res_id, wnd.exp_lerp_audio_duration, () => _m_expAdding));
    }

    /// <summary>
    /// 刷新经验周上限
    /// </summary>
    private void _refreshWeekMaxTip()
    {
        // PVPLEVEL rooms never show the weekly exp cap tip.
        if (_m_resultInfo.roomType == EWCGRoomType.PVPLEVEL)
        {
            ALUGUICommon.setGameObjEnable (wnd.goExpWeekMaxTouchTip, false);
            return;
        }
        if (wnd.goExpWeekMaxTouchTip != null)
        {
            // Called before any chunk is taken, so _m_lRemainAddExp still equals realAddExp here;
            // zero gained exp hides the tip.
            if (_m_lRemainAddExp == 0)
            {
                ALUGUICommon.setGameObjEnable (wnd.goExpWeekMaxTouchTip, false);
                return;
            }
            WCGGeneralRefObj generalObj = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000L);
            if(generalObj == null)
            {
                return;
            }
            long weekUpper = generalObj.week_exp_upper_limit;
            long weekCount = WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.WEEK_EXP];
            // The tip shows when this week's exp plus the gain reaches the configured limit, for
            // example 900 + 150 against 1000.
            ALUGUICommon.setGameObjEnable(wnd.goExpWeekMaxTouchTip, (weekCount + _m_lRemainAddExp) >= weekUpper);
        }
    }

    /// <summary>
    /// 播放升级动画
    /// </summary>
    private void _playLevelUpAnim(Action _onAnimDone)
    {
        if (wnd.anim == null)
        {
            if (_onAnimDone != null)
            {
                _onAnimDone();
            }
            return;
        }

        // Stops any running clip before playing level_up. The callback runs through a task queued
        // with level_up_anim_time, not at the moment Play is called.
        if (wnd.anim.isPlaying)
        {
            wnd.anim.Stop();
        }
        wnd.anim.Play("level_up");
        if (_onAnimDone != null)
        {
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_onAnimDone), wnd.level_up_anim_time);
        }
    }
}
