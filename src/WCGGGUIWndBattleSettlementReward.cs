/*
 * Plays the battle settlement reward screen as a chain of animated steps: summon score, player
 * experience, silver, guild experience, item rewards, and finally the continue button or the PVE
 * group. Each step reads the shared _m_resultInfo taken from BattleResultMgr. When its sub-group
 * exists and the result has something for it, the step shows that group and passes the next step
 * as a done callback; otherwise it calls the next step directly. Between most steps _moveLeft
 * slides the group container left by perGroupMoveDis over several frames through
 * WCGRewardGroupLeftMoveMonoTask, and only then runs the next step. Only the sub-groups whose mono
 * exists are built in _onWndInitDone, so every use of a sub-group checks for null first.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 总界面
/// </summary>
public class WCGGGUIWndBattleSettlementReward : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleSettlementReward>
{
    /// <summary>
    /// 子窗口
    /// </summary>
    private WCGGGUIWndBattleSettlementRewardSummonGroup _m_wSummonGroup;
    private WCGGGUIWndBattleSettlementRewardExpGroup _m_wExpGroup;
    private WCGGGUIWndBattleSettlementRewardSilverGroup _m_wSilverGroup;
    private WCGGGUIWndBattleSettlementRewardGuildGroup _m_wGuildGroup;
    private WCGGGUIWndBattleSettlementRewardItemGroup _m_wItemGroup;
    private WCGGGUIWndBattleSettlementPveGroup _m_wPveGroup;

    /// <summary>
    /// 战斗结算信息
    /// </summary>
    private WCGBattleResultInfo _m_resultInfo;

    /// <summary>
    /// Created eagerly here, and the instance getter recreates it if the field was ever cleared.
    /// The constructor is protected, so other code reaches the window through instance.
    /// </summary>
    private static WCGGGUIWndBattleSettlementReward _g_instance = new WCGGGUIWndBattleSettlementReward();
    protected WCGGGUIWndBattleSettlementReward()
        : base(EALUIWndLayer.NORMAL)
    {
    }

    #region override
    public static WCGGGUIWndBattleSettlementReward instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndBattleSettlementReward();

            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoBattleSettlementReward.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoBattleSettlementReward.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// Every time the window is shown, the whole reward sequence restarts from the current battle
    /// result.
    /// </summary>
    protected override void _onShowWnd()
    {
        _showResult();   
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Only forwards reset to the sub-groups that were created; the sub-group references themselves
    /// are kept.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wSummonGroup != null)
        {
            _m_wSummonGroup.resetWnd();
        }
        if (_m_wExpGroup != null)
        {
            _m_wExpGroup.resetWnd();
        }
        if (_m_wSilverGroup != null)
        {
            _m_wSilverGroup.resetWnd();
        }
        if (_m_wGuildGroup != null)
        {
            _m_wGuildGroup.resetWnd();
        }
        if (_m_wItemGroup != null)
        {
            _m_wItemGroup.resetWnd();
        }
        if (_m_wPveGroup != null)
        {
            _m_wPveGroup.resetWnd();
        }
    }

    /// <summary>
    /// Discards each created sub-group and clears its reference, so the null checks elsewhere skip
    /// that group afterwards.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wSummonGroup != null)
        {
            _m_wSummonGroup.discard();
        }
        _m_wSummonGroup = null;
        if (_m_wExpGroup != null)
        {
            _m_wExpGroup.discard();
        }
        _m_wExpGroup = null;
        if (_m_wSilverGroup != null)
        {
            _m_wSilverGroup.discard();
        }
        _m_wSilverGroup = null;
        if (_m_wGuildGroup != null)
        {
            _m_wGuildGroup.discard();
        }
        _m_wGuildGroup = null;
        if (_m_wItemGroup != null)
        {
            _m_wItemGroup.discard();
        }
        _m_wItemGroup = null;
        if (_m_wPveGroup != null)
        {
            _m_wPveGroup.discard ();
        }
        _m_wPveGroup = null;
    }

    /// <summary>
    /// A sub-group whose mono is missing stays null. Its step is then skipped, except the exp
    /// group, whose absence ends the sequence.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd.monoSummon != null)
        {
            _m_wSummonGroup = new WCGGGUIWndBattleSettlementRewardSummonGroup(wnd.monoSummon);
        }
        if (wnd.monoExp != null)
        {
            _m_wExpGroup = new WCGGGUIWndBattleSettlementRewardExpGroup(wnd.monoExp);
        }
        if (wnd.monoSilver != null)
        {
            _m_wSilverGroup = new WCGGGUIWndBattleSettlementRewardSilverGroup(wnd.monoSilver);
        }
        if (wnd.monoGuild != null)
        {
            _m_wGuildGroup = new WCGGGUIWndBattleSettlementRewardGuildGroup(wnd.monoGuild);
        }
        if (wnd.monoItem != null)
        {
            _m_wItemGroup = new WCGGGUIWndBattleSettlementRewardItemGroup(wnd.monoItem);
        }
        if (wnd.monoPve != null)
        {
            _m_wPveGroup = new WCGGGUIWndBattleSettlementPveGroup (wnd.monoPve);
        }

        ALUGUICommon.combineBtnClick(wnd.btnContinue, _onClickContinue);
    }
    #endregion

    /// <summary>
    /// Does nothing when BattleResultMgr has no result. Otherwise it caches the result, hides every
    /// group and the continue button, and starts the chain at the summon step.
    /// </summary>
    public void _showResult()
    {
        WCGBattleResultInfo resultInfo = WCGSingleton<BattleResultMgr>.instance.BattleResultInfo;
        if (resultInfo == null)
        {
            return;
        }
        _m_resultInfo = resultInfo;

        _hideAllGroup();

        _showSummon();
    }

    private void _hideAllGroup()
    {
        if (_m_wSummonGroup != null)
        {
            _m_wSummonGroup.hideWnd();
        }
        if (_m_wExpGroup != null)
        {
            _m_wExpGroup.hideWnd();
        }
        if (_m_wSilverGroup != null)
        {
            _m_wSilverGroup.hideWnd();
        }
        if (_m_wGuildGroup != null)
        {
            _m_wGuildGroup.hideWnd();
        }
        if (_m_wItemGroup != null)
        {
            _m_wItemGroup.hideWnd();
        }
        if (_m_wPveGroup != null)
        {
            _m_wPveGroup.hideWnd ();
        }
        // The continue button stays hidden until _showBtnContinue runs at the end of the chain.
        ALUGUICommon.setGameObjEnable(wnd.btnContinue, false);
    }

    private void _showSummon()
    {
        if (_m_resultInfo == null)
        {
            return;
        }

        // Summon score is only shown for room types listed in the general config's
        // summon_room_type_list. A missing config entry stops the sequence here.
        WCGGeneralRefObj generalRefObj = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000L);
        if (null == generalRefObj)
        {
            return;
        }
        List<EWCGRoomType> lstSummonRoomType = generalRefObj.summon_room_type_list;
        if (null != lstSummonRoomType && lstSummonRoomType.Contains(_m_resultInfo.roomType))
        {
            // Requires a positive summon score. After the summon group finishes, the container
            // slides left and then the exp step runs. With no summon group or no score, exp is
            // shown without a slide.
            if (_m_wSummonGroup != null && _m_resultInfo.srcAddSummonScore > 0)
            {
                _m_wSummonGroup.ShowScore(() => _moveLeft(this._showExp));
            }
            else
            {
                _showExp();
            }
        }
        else
        {
            _showExp();
        }
    }

    private void _showExp()
    {
        if (_m_resultInfo == null)
        {
            return;
        }
        // 经验奖励
        if (_m_wExpGroup != null)
        {
            // The exp group is shown without a preceding slide. The remaining steps are reached
            // only through its done callback, so without an exp group the chain ends here.
            _m_wExpGroup.ShowExp(_showSilverGroup);
        }
    }

    private void _showSilverGroup()
    {
        if (_m_resultInfo == null)
        {
            return;
        }
        // Silver is gated on srcAddSilver, but the displayed amount is realAddSilver, with
        // silverGuildPlus as the guild bonus. The slide happens first, and the group is shown in
        // the slide's done callback.
        if (_m_wSilverGroup != null && _m_resultInfo.srcAddSilver > 0)
        {
            _moveLeft(() => {_m_wSilverGroup.ShowSilver(_m_resultInfo.realAddSilver, _m_resultInfo.silverGuildPlus, this._showGuildGroup);});
        }
        else
        {
            _showGuildGroup();
        }
    }
    private void _showGuildGroup()
    {
        if (_m_resultInfo == null)
        {
            return;
        }
        // Same pattern as silver: gated on srcAddGuildExp, it displays realAddGuildExp and
        // guildExpGuildPlus, then continues to the item step.
        if (_m_wGuildGroup != null && _m_resultInfo.srcAddGuildExp > 0)
        {
            _moveLeft(() => {_m_wGuildGroup.ShowGuildExp(_m_resultInfo.realAddGuildExp, _m_resultInfo.guildExpGuildPlus, this._showRewardGroup);});
        }
        else
        {
            _showRewardGroup();
        }
    }

    private void _showRewardGroup()
    {
        if (_m_resultInfo == null)
        {
            return;
        }
        // Items are shown only for a non-empty itemList. The list is copied to an array for the
        // grid, and the grid's done callback leads to the final step.
        if (_m_wItemGroup != null && _m_resultInfo.itemList != null && _m_resultInfo.itemList.Count > 0)
        {
            _moveLeft(() => {_m_wItemGroup.showItemList(_m_resultInfo.itemList.ToArray(), this._showBtnContinue);});
        }
        else
        {
            _showBtnContinue();
        }
    }

    private void _showBtnContinue ()
    {
        // For PVPLEVEL rooms that have a PVE group, that group is shown in place of the continue
        // button; otherwise the button is enabled.
        if (_m_resultInfo.roomType == EWCGRoomType.PVPLEVEL && _m_wPveGroup != null) {
            _m_wPveGroup.showWnd ();
        } else {
            ALUGUICommon.setGameObjEnable (wnd.btnContinue, true);
        }
        // In both cases the tutorial is told on the next frame that the battle result sequence is
        // done.
        ALMonoTaskMgr.instance.addNextFrameTask (ALCommonActionMonoTask.createCommonActionTask (() => {
            WinMsg.SendMsg (WinMsgType.CONTROL_TUROTIAL_SETP, new object[]{ EWCGTutorialTriggerType.BATTLE_RESULT_DONE });
        }));
    }

    private void _onClickContinue(GameObject _go)
    {
        GoToNextStep();
    }

    /// <summary>
    /// Relies on _m_resultInfo having been set by _showResult. It hides this window before routing
    /// onward: PVPLEVEL returns to the main scene, and any other room type queues the opponent
    /// settlement node.
    /// </summary>
    public void GoToNextStep()
    {
        hideWnd();

        if (_m_resultInfo.roomType == EWCGRoomType.PVPLEVEL)
        {
            _ATWCGBasicUIScene<WCGGGUISceneBattleSettlement>.instance.ReturnToMain();
        }
        else
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGGUIWndQueueBattleSettlementOpponentNode());
        }
    }

    private void _moveLeft(Action _acDone)
    {
        // With no window or no container, the callback runs at once, so the chain does not wait on
        // a slide that cannot happen.
        if (wnd == null || wnd.transContainer == null)
        {
            if (_acDone != null)
            {
                _acDone();
            }
        }
        else
        {
            ALMonoTaskMgr.instance.addNextFrameTask(new WCGRewardGroupLeftMoveMonoTask(wnd.transContainer, wnd.perGroupMoveDis, wnd.perGroupMoveTime, _acDone));
        }
    }
}

/// <summary>
/// Frame-driven task that moves a RectTransform left by a fixed distance at constant speed and then
/// runs a callback. Speed is distance over duration: for example, 600 over 0.5 gives 1200 per
/// second, so at a 1/60 frame delta it moves 20 per frame and takes 30 frames.
/// </summary>
public class WCGRewardGroupLeftMoveMonoTask : _IALBaseMonoTask
{
    private RectTransform _m_trans;
    private float _m_dis;
    private float _m_duration;
    private float _m_speed;

    /// <summary>
    /// 结束回调
    /// </summary>
    private Action _m_acDone;

    public WCGRewardGroupLeftMoveMonoTask(RectTransform _trans, float _dis, float _duration,Action _done)
    {
        _m_trans = _trans;
        _m_dis = _dis;
        _m_duration = _duration;
        _m_speed = _m_dis / _m_duration;
        _m_acDone = _done;
    }

    /// <summary>
    /// 主处理
    /// </summary>
    public void deal()
    {
        // This is also the finishing branch. Once the remaining distance reaches zero, the
        // callback runs on the following deal, one frame after the last movement, and the task
        // stops re-queueing itself. A null transform or a non-positive starting distance finishes
        // immediately.
        if (_m_trans == null || _m_dis <= 0f)
        {
            if (_m_acDone != null)
            {
                _m_acDone();
            }
            return;
        }


        // Unscaled delta time keeps the slide moving even when Time.timeScale is zero. The step is
        // clamped so the last frame lands exactly on the target distance.
        float frameMoveDis = _m_speed * Time.unscaledDeltaTime;
        if(frameMoveDis > _m_dis){
            frameMoveDis = _m_dis;
        }

        float x = _m_trans.anchoredPosition.x;
        float y = _m_trans.anchoredPosition.y;

        _m_trans.anchoredPosition= new Vector2(x - frameMoveDis, y);
        _m_dis -= frameMoveDis;

        // Re-queues itself for the next frame; this is how the task keeps running until the
        // distance is used up.
        ALMonoTaskMgr.instance.addNextFrameTask(this);
    }
}
