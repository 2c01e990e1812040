/*
 * Runs a small fixed pool of recommended-operation slots in the battle HUD.
 * WCGGGUIWndBattleRecOperationBar is a singleton that wraps every slot mono as a
 * WCGGGUIWndBattleRecOpItem and moves items between an in-use list and a free list. getNotUseItem
 * claims a free slot, and _operationCompleteChg returns a slot to the free list and scales it to
 * zero. New operations arrive through the NEW_REC_OP_START message or changeOpItem. Team actor,
 * resource and operation events are passed to every in-use item, and an item can ask the bar to
 * release it through removeOperation or its completion callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One slot showing a single Actor3DRecOpInfo: icons, texts, a progress slider, resource costs, and
/// two groups of objects toggled between the operating and not-operating views. It keeps no pool
/// state itself and reports back to the bar through OperationCompleteChg or the bar's
/// removeOperation.
/// </summary>
public class WCGGGUIWndBattleRecOpItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleRecOpItme>
{
    private WCGGuiWndSprite _m_wItemImage;
    private WCGGuiWndTexture _m_wAscriptionImage;
    /// <summary>
    /// The operation this slot currently shows. It is null until InitItemInfo runs, and most
    /// handlers return early while it is null.
    /// </summary>
    private Actor3DRecOpInfo _m_dItemInfo;

    /// <summary>
    /// Called with this slot when it finishes. The bar wires it to its _operationCompleteChg, which
    /// sends the slot back to the free list.
    /// </summary>
    private Action<WCGGGUIWndBattleRecOpItem> _m_dOperationCompleteChg;

    private WCGBattleTeam _m_btTeam;

    /// <summary>
    /// One cost widget per configured mono; _refreshResCost fills them by index.
    /// </summary>
    private List<WCGGGUIWndCommonBattleResItem> _m_lBattleResList;

    /// <summary>
    /// Scratch references reused across calls; they carry nothing meaningful from one call to the
    /// next.
    /// </summary>
    private WCGGGUIWndCommonBattleResItem tempResUIItem;
    private WCGActorLogic _m_aActorLogicTemp;

    public WCGGGUIWndBattleRecOpItem(WCGGGUIMonoBattleRecOpItme _wnd) 
        : base(_wnd)
    {
    }

    public Actor3DRecOpInfo RecOperationInfo
    {
        get
        {
            return this._m_dItemInfo;
        }
    }

    public Action<WCGGGUIWndBattleRecOpItem> OperationCompleteChg
    {
        get
        {
            return this._m_dOperationCompleteChg;
        }
        set
        {
            this._m_dOperationCompleteChg = value;
        }
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (null != this._m_wItemImage)
        {
            this._m_wItemImage.discardTexture();
        }
        if (null != this._m_wAscriptionImage)
        {
            this._m_wAscriptionImage.discardTexture();
        }
    }

    protected override void _onDiscard()
    {
        if (null != this._m_wItemImage)
        {
            this._m_wItemImage.discard();
        }
        this._m_wItemImage = null;
        if (null != this._m_wAscriptionImage)
        {
            this._m_wAscriptionImage.discard();
        }
        this._m_wAscriptionImage = null;
        this._m_dItemInfo = null;
        this._m_dOperationCompleteChg = null;
        if (null != this._m_lBattleResList)
        {
            this._m_lBattleResList.Clear();
        }
        this._m_lBattleResList = null;
    }

    /// <summary>
    /// Builds child wrappers only for the view parts that exist, binds the cancel and confirm
    /// buttons and disables the not-operating objects. It then caches the self team, so the battle
    /// stage and its BattleMgr must already exist when a slot initialises, and it ends hidden.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == this.wnd)
        {
            return;
        }
        if (null != this.wnd.image)
        {
            this._m_wItemImage = new WCGGuiWndSprite(this.wnd.image);
        }
        if (null != this.wnd.ascriptionIcon)
        {
            this._m_wAscriptionImage = new WCGGuiWndTexture(this.wnd.ascriptionIcon);
        }
        if (this.wnd.cancelButton != null)
        {
            GarvaFen.ALUGUICommon.combineBtnClick(this.wnd.cancelButton, this._onCancelClick);
        }
        if (this.wnd.ComfirmButton != null)
        {
            GarvaFen.ALUGUICommon.combineBtnClick(this.wnd.ComfirmButton, this._onComfirmClick);
        }

        this._m_dOperationCompleteChg = null;

        for (int iIdx = 0; iIdx < this.wnd.onNotOperationingShowList.Count; iIdx++)
        {
            GarvaFen.ALUGUICommon.setGameObjDisable(this.wnd.onNotOperationingShowList[iIdx]);
        }

        this._m_lBattleResList = new List<WCGGGUIWndCommonBattleResItem>();
        if (null != this.wnd.monoBattleResItemList)
        {
            WCGGGUIMonoCommonBattleResItem tempMono = null;
            for(int iIdx = 0; iIdx < this.wnd.monoBattleResItemList.Count; iIdx++)
            {
                tempMono = this.wnd.monoBattleResItemList[iIdx];
                if (null == tempMono)
                {
                    continue;
                }
                this.tempResUIItem = new WCGGGUIWndCommonBattleResItem(tempMono);
                this._m_lBattleResList.Add(this.tempResUIItem);
            }
        }

        // The team is captured once here, so later cost and resource checks use the team present
        // at init.
        this._m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;

        this.hideWnd();
    }

    /// <summary>
    /// The bar hides a slot by setting scale 0 while keeping it active. A hidden slot is also moved
    /// to the end of its siblings, so in-use slots stay ahead of it in sibling order.
    /// </summary>
    public void setUIObjScale(float _scale)
    {
        GarvaFen.ALUGUICommon.setUIObjScale(this.wnd, _scale);
        if (_scale == 0)
        {
            this.wnd.transform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// Cancel switches the slot back to the not-operating view before asking the operation to
    /// cancel. The slot stays in use until the bar releases it.
    /// </summary>
    private void _onCancelClick(GameObject _go)
    {
        if (null == this._m_dItemInfo)
        {
            return;
        }

        this._chgView(false);
        this._m_dItemInfo.cancelOp();
    }

    private void _onComfirmClick(GameObject obj)
    {
        if (null == this._m_dItemInfo)
        {
            return;
        }

        this._m_dItemInfo.comfirmOp();
    }

    /// <summary>
    /// Only positive values reach the slider. Zero or a negative value leaves the previous fill
    /// untouched.
    /// </summary>
    private void SetSliderScale(float _scale)
    {
        if (null == this.wnd)
        {
            return;
        }
        if (_scale > 0)
        {
            GarvaFen.ALUGUICommon.setSliderScale(this.wnd.sldImage, _scale);
        }
    }

    /// <summary>
    /// Both arguments are language keys and are translated before display.
    /// </summary>
    private void _setText(string _introduce, string _desc)
    {
        if (this.wnd == null)
        {
            return;
        }
        if (null != this.wnd.nameText)
        {
            GarvaFen.ALUGUICommon.setLabelTxt(this.wnd.nameText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_introduce));
        }
        if (null != this.wnd.desText)
        {
            GarvaFen.ALUGUICommon.setLabelTxt(this.wnd.desText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_desc));
        }
    }

    /// <summary>
    /// A null index leaves the current picture in place.
    /// </summary>
    private void SetImage(WCGGSpriteIndex _image, WCGGTextureIndex _ascriptionImage)
    {
        if (null != this._m_wItemImage && null != _image)
        {
            this._m_wItemImage.setTexture(_image);
        }
        if (null != this._m_wAscriptionImage && null != _ascriptionImage)
        {
            this._m_wAscriptionImage.setTexture(_ascriptionImage);
        }
    }

    /// <summary>
    /// Does nothing when the view has no animator.
    /// </summary>
    private void SetAnimation(string _trigger)
    {
        if (null == this.wnd || null == this.wnd.animator)
        {
            return;
        }
        this.wnd.animator.SetTrigger(_trigger);
    }

    /// <summary>
    /// A state of 0 means the operation has not started, so progress is read from processRate only
    /// once the state is non-zero. The 0 passed otherwise is ignored by SetSliderScale.
    /// </summary>
    public void RefreshItemInfo()
    {
        if (null == this._m_dItemInfo)
        {
            return;
        }
        this.SetSliderScale((int)(this._m_dItemInfo.Complete) == 0 ? 0 : this._m_dItemInfo.processRate());
    }

    /// <summary>
    /// Fills the slot from the info and makes it visible, in this order: actor-type presentation,
    /// icons, view mode (operating when the state is ON_THE_WAY), texts, costs, then scale 1, the
    /// "show" trigger and showWnd. An info without an Operation stops right after the view mode is
    /// set and never reaches the scale, animation and showWnd steps.
    /// </summary>
    public void InitItemInfo(Actor3DRecOpInfo _actor3dRecOpInfo)
    {
        if (null == _actor3dRecOpInfo || null == this.wnd)
        {
            return;
        }
        this._m_dItemInfo = _actor3dRecOpInfo;
        if (null != this.wnd)
        {
            this.wnd.setRecOpShowOfActorTypeInfo(this._m_dItemInfo.ShowActorType);
        }
        this.SetImage(this._m_dItemInfo.icon, this._m_dItemInfo.AscriptionIcon);
        this.SetSliderScale(0);
        this._chgView(this._m_dItemInfo.Complete == EWCGOperationStateType.ON_THE_WAY);
        if(null == this._m_dItemInfo.Operation)
        {
            return;
        }
        this._setText(this._m_dItemInfo.operationIntroduce, this._m_dItemInfo.operationDesc);
        // Costs are checked against the team cached at init.
        this._refreshResCost(this._m_btTeam, this._m_dItemInfo.Operation.cost_condition_list);

        this.setUIObjScale(1);
        this.SetAnimation("show");

        this.showWnd();
    }

    /// <summary>
    /// Fills the cost widgets in order, one for each non-null cost, then hides every widget past
    /// the filled count. Costs beyond the number of widgets are dropped. For example, with 2 costs
    /// and 4 widgets, widgets 0 and 1 show their cost and widgets 2 and 3 are hidden. Each cost is
    /// displayed as produce_cost divided by 100.
    /// </summary>
    private void _refreshResCost(WCGBattleTeam _team, List<WCGActorCost> _actorCostList)
    {
        WCGActorCost curCostInfo = null;
        int iStart = 0;
        for (int iIdx = 0; iIdx < _actorCostList.Count; iIdx++)
        {
            if (iIdx >= this._m_lBattleResList.Count)
            {
                break;
            }

            curCostInfo = _actorCostList[iIdx];
            if (null == curCostInfo)
            {
                continue;
            }
            this.tempResUIItem = this._m_lBattleResList[iIdx];
            this.tempResUIItem.showWnd();
            this.tempResUIItem.setBattleResItem(curCostInfo.cost_resource_type, curCostInfo.produce_cost / 100, string.Empty);
            iStart++;
        }
        for(int iIdx = iStart; iIdx < this._m_lBattleResList.Count; iIdx++)
        {
            this.tempResUIItem = this._m_lBattleResList[iIdx];
            if(null == this.tempResUIItem)
            {
                continue;
            }
            this.tempResUIItem.hideWnd();
        }
    }

    /// <summary>
    /// Reacts only when both the actor id and the exact operation instance match this slot's info.
    /// The stored state then picks the outcome: 0 goes back to the not-operating view, ON_THE_WAY
    /// switches to the operating view, and any other state plays the done sequence, which releases
    /// the slot.
    /// </summary>
    public void operationChgeDelegate(WCGActorLogic _logic, WCGActorOperation _actorOperation)
    {
        if (null == _logic || null == _actorOperation || null == this._m_dItemInfo)
        {
            return;
        }
        if(_logic.ActorRef.id == this._m_dItemInfo.ActorRefID && _actorOperation == this._m_dItemInfo.Operation)
        {
            if((int)this._m_dItemInfo.Complete == 0)
            {
                _chgView(false);
            }
            else if(this._m_dItemInfo.Complete == EWCGOperationStateType.ON_THE_WAY)
            {
                _chgView(true);
            }
            else
            {
                this.playerDone();
            }
        }
    }

    /// <summary>
    /// Plays the "done" trigger and delays the completion callback by the view's exitTime, so the
    /// animation can run before the bar scales the slot to zero. Without a view the callback fires
    /// at once.
    /// </summary>
    public void playerDone()
    {
        this.SetAnimation("done");
        if (null != this.wnd)
        {
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(
                delegate()
                {
                    this._operationCompleted();
                }),
                this.wnd.exitTime);
        }
        else
        {
            this._operationCompleted();
        }
    }

    /// <summary>
    /// Matches the same way as operationChgeDelegate. On a match the slot reverts to the
    /// not-operating view, and the value from checkEnable tells the bar whether to release it. A
    /// call for any other actor or operation returns false.
    /// </summary>
    public bool operationCancel(WCGActorLogic _logic, WCGActorOperation _actorOperation)
    {
        if(_logic.ActorRef.id == this._m_dItemInfo.ActorRefID && _actorOperation == this._m_dItemInfo.Operation)
        {
            this._chgView(false);
            return null == this._m_dItemInfo ? true : this._m_dItemInfo.checkEnable();
        }
        return false;
    }

    private void _operationCompleted()
    {
        if (null != this._m_dOperationCompleteChg)
        {
            this._m_dOperationCompleteChg(this);
        }
    }

    /// <summary>
    /// Runs on resource count changes while the slot is shown. When the cached team can no longer
    /// afford the operation, the slot asks the bar to drop it, except in two cases. One is when the
    /// first actor at ActorLevel is already running a temporary operation with the same id. The
    /// other is when this operation is already ON_THE_WAY.
    /// </summary>
    public void checkResforItems(EWCGResouceType _resourceType, EWCGResourceTipType _resourceTipType, long _curValue, long _changeValue)
    {
        if (!this.isShow)
        {
            return;
        }
        if (this._m_dItemInfo == null || this._m_dItemInfo.Operation == null)
        {
            return;
        }
        if (null != this._m_btTeam && !this._m_btTeam.ResourceMgr.OperationEnough(this._m_dItemInfo.Operation.cost_condition_list))
        {
            this._m_aActorLogicTemp = this._m_btTeam.ActorMgr.getFirstActor(this._m_dItemInfo.ActorLevel);
            if (null != this._m_aActorLogicTemp && this._m_aActorLogicTemp.OperationInfo.isTempOpIng && this._m_aActorLogicTemp.OperationInfo.TempOperation.operationId == this._m_dItemInfo.Operation.operationId)
            {
                return;
            }
            if (this._m_dItemInfo.Complete != EWCGOperationStateType.ON_THE_WAY)
            {
                WCGGGUIWndBattleRecOperationBar.instance.removeOperation(this._m_dItemInfo);
            }
        }
    }

    /// <summary>
    /// Returns true when there is no Operation. Otherwise it returns true only when the condition
    /// dealer reports the done-condition list as not enabled for the self team's first actor with
    /// ActorRefID. RefreWnd removes the slot when this returns false.
    /// </summary>
    public bool checkOperationConditionEnable()
    {
        if (null == this._m_dItemInfo)
        {
            return false;
        }
        return null == this._m_dItemInfo.Operation || !WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(this._m_dItemInfo.Operation.actor_conditon_done_list, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(this._m_dItemInfo.ActorRefID));
    }

    /// <summary>
    /// Only actor removals matter here. When the removed actor owns this slot's operation, the bar
    /// drops the slot.
    /// </summary>
    public void actorChangeDelegate(WCGActorLogic _logic, EWCGActorChgType _actorChgType)
    {
        if (null == _logic || _actorChgType != EWCGActorChgType.REMOVE)
        {
            return;
        }
        if (null == this._m_dItemInfo || this._m_dItemInfo.Operation == null)
        {
            return;
        }
        if (this._m_dItemInfo.ActorRefID == _logic.ActorRef.id)
        {
            WCGGGUIWndBattleRecOperationBar.instance.removeOperation(this._m_dItemInfo);
        }
    }

    /// <summary>
    /// Public entry the bar uses to switch the view when an operation for this slot starts.
    /// </summary>
    public void chgView(bool _isOnOepration)
    {
        this._chgView(_isOnOepration);
    }

    /// <summary>
    /// Each object in onOperationingShowList takes the flag and each object in
    /// onNotOperationingShowList takes its inverse, so the two groups end up in opposite states.
    /// </summary>
    private void _chgView(bool _isOnOepration)
    {
        if (null == this.wnd)
        {
            return;
        }
        for (int iIdx = 0; iIdx < this.wnd.onOperationingShowList.Count; iIdx++)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(this.wnd.onOperationingShowList[iIdx], _isOnOepration);
        }

        for (int iIdx = 0; iIdx < this.wnd.onNotOperationingShowList.Count; iIdx++)
        {
            GarvaFen.ALUGUICommon.setGameObjEnable(this.wnd.onNotOperationingShowList[iIdx], !_isOnOepration);
        }
    }
}

/// <summary>
/// Singleton bar that owns the slot pool. It subscribes to operation messages and team events when
/// shown and unsubscribes when hidden.
/// </summary>
public class WCGGGUIWndBattleRecOperationBar : _AWCGGGUIBasicWnd<WCGGGUIMonoBattleRecOperationBar>
{
    /// <summary>
    /// Created eagerly; the instance getter rebuilds it only if the field has been cleared.
    /// </summary>
    private static WCGGGUIWndBattleRecOperationBar _g_instance = new WCGGGUIWndBattleRecOperationBar();

    /// <summary>
    /// Every slot built from the view, kept for reset and discard.
    /// </summary>
    private List<WCGGGUIWndBattleRecOpItem> _m_lRecOpItemList;
    /// <summary>
    /// Free slots, held at scale zero.
    /// </summary>
    private List<WCGGGUIWndBattleRecOpItem> _m_lNotUseRecOpItemList;
    /// <summary>
    /// Slots currently showing an operation. Comparing its count with the full list's count decides
    /// whether the pool is full.
    /// </summary>
    private List<WCGGGUIWndBattleRecOpItem> _m_lOnUseRecOpItemList;

    protected WCGGGUIWndBattleRecOperationBar()
        : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    public static WCGGGUIWndBattleRecOperationBar instance
    {
        get
        {
            if (null == WCGGGUIWndBattleRecOperationBar._g_instance)
            {
                WCGGGUIWndBattleRecOperationBar._g_instance = new WCGGGUIWndBattleRecOperationBar();
            }
            return WCGGGUIWndBattleRecOperationBar._g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoBattleRecOperationBar.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoBattleRecOperationBar.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// Every += here has a matching -= in _onHideWnd. Keeping them paired stops a handler from
    /// being attached more than once.
    /// </summary>
    protected override void _onShowWnd()
    {
        WinMsg.RegisterMsg(WinMsgType.NEW_REC_OP_START, this._onOperationStateChanged);

        if (null != _AWCGGStageBattle.instance && null != _AWCGGStageBattle.instance.BattleMgr && null != _AWCGGStageBattle.instance.BattleMgr.SelfTeam)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam._m_dActorListChg += this._actorChangeDelegate;
        }
        if (null != _AWCGGStageBattle.instance && null != _AWCGGStageBattle.instance.BattleMgr && null != _AWCGGStageBattle.instance.BattleMgr.SelfTeam)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onResourceCountChg += this._checkResforItems;
        }
    }

    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.NEW_REC_OP_START, this._onOperationStateChanged);
        if (null != _AWCGGStageBattle.instance && null != _AWCGGStageBattle.instance.BattleMgr && null != _AWCGGStageBattle.instance.BattleMgr.SelfTeam)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam._m_dActorListChg -= this._actorChangeDelegate;
        }
        if (null != _AWCGGStageBattle.instance && null != _AWCGGStageBattle.instance.BattleMgr && null != _AWCGGStageBattle.instance.BattleMgr.SelfTeam)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.onResourceCountChg -= this._checkResforItems;
        }
    }

    protected override void _onReset()
    {
        if (null != this._m_lRecOpItemList)
        {
            WCGGGUIWndBattleRecOpItem tempItem = null;
            for (int iIdx = 0; iIdx < this._m_lRecOpItemList.Count; iIdx++)
            {
                tempItem = this._m_lRecOpItemList[iIdx];
                if (null == tempItem)
                {
                    continue;
                }
                tempItem.resetWnd();
            }
        }
    }

    protected override void _onDiscard()
    {
        if (null != this._m_lRecOpItemList)
        {
            WCGGGUIWndBattleRecOpItem tempItem = null;
            for (int iIdx = 0; iIdx < this._m_lRecOpItemList.Count; iIdx++)
            {
                tempItem = this._m_lRecOpItemList[iIdx];
                if (null == tempItem)
                {
                    continue;
                }
                tempItem.discard();
            }
            this._m_lRecOpItemList.Clear();
        }
        this._m_lRecOpItemList = null;
    }

    /// <summary>
    /// Wraps each slot mono and wires its completion callback to _operationCompleteChg. Each slot
    /// is shown and then set to scale zero, so it is active but invisible until used. All slots
    /// start in the free list.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == this.wnd)
        {
            return;
        }

        if (null != this.wnd.technologyTreesBtn)
        {
            GarvaFen.ALUGUICommon.combineBtnClick(this.wnd.technologyTreesBtn, this._onTechnologyTreesBtnClick);
        }

        this._m_lRecOpItemList = new List<WCGGGUIWndBattleRecOpItem>();
        this._m_lOnUseRecOpItemList = new List<WCGGGUIWndBattleRecOpItem>();
        this._m_lNotUseRecOpItemList = new List<WCGGGUIWndBattleRecOpItem>();
        if (null != this.wnd.recOpItemList)
        {
            WCGGGUIMonoBattleRecOpItme monoItem = null;
            for (int iIdx = 0; iIdx < this.wnd.recOpItemList.Count; iIdx++)
            {
                monoItem = this.wnd.recOpItemList[iIdx];
                if (null == monoItem)
                {
                    continue;
                }
                WCGGGUIWndBattleRecOpItem tempItem = new WCGGGUIWndBattleRecOpItem(monoItem);
                tempItem.OperationCompleteChg += this._operationCompleteChg;
                tempItem.showWnd();
                tempItem.setUIObjScale(0);
                this._m_lRecOpItemList.Add(tempItem);
            }
        }
        this._m_lNotUseRecOpItemList.AddRange(this._m_lRecOpItemList);
    }

    /// <summary>
    /// Full means every slot is in use. Returns false while the lists do not exist yet.
    /// </summary>
    public bool recOperationListIsFull()
    {
        if (null == this._m_lRecOpItemList || null == this._m_lOnUseRecOpItemList)
        {
            return false;
        }
        return this._m_lRecOpItemList.Count == this._m_lOnUseRecOpItemList.Count;
    }

    /// <summary>
    /// Among in-use slots whose state is 0, prefers one with a smaller Priority (ties go to the
    /// smaller ActorRefID) that has no progress. The first state-0 slot found seeds the choice even
    /// if it already has progress.
    /// </summary>
    private WCGGGUIWndBattleRecOpItem _getCurLowPriorityAndNotStartItem()
    {
        if (null == this._m_lOnUseRecOpItemList)
        {
            return null;
        }

        WCGGGUIWndBattleRecOpItem lowPriorityItem = null;

        WCGGGUIWndBattleRecOpItem tempWndItem = null;
        for (int iIdx = 0; iIdx < this._m_lOnUseRecOpItemList.Count; iIdx++)
        {
            tempWndItem = this._m_lOnUseRecOpItemList[iIdx];
            if (null == tempWndItem)
            {
                continue;
            }

            if ((int)(tempWndItem.RecOperationInfo.Complete) == 0)
            {
                if (null == lowPriorityItem)
                {
                    lowPriorityItem = tempWndItem;
                    continue;
                }

                if(this._checkPriority(tempWndItem.RecOperationInfo, lowPriorityItem.RecOperationInfo) && tempWndItem.RecOperationInfo.processRate() == 0)
                {
                    lowPriorityItem = tempWndItem;
                }
            }
        }

        return lowPriorityItem;
    }

    /// <summary>
    /// True when _arg1 has a smaller Priority, or an equal Priority and a smaller ActorRefID. For
    /// example, priorities 2 vs 3 give true. Priorities 3 vs 3 with ids 5 vs 7 give true, with ids
    /// 7 vs 5 give false, and fully equal values give false.
    /// </summary>
    private bool _checkPriority(Actor3DRecOpInfo _arg1, Actor3DRecOpInfo _arg2)
    {
        if (_arg1.Priority < _arg2.Priority)
        {
            return true;
        }
        else if (_arg1.Priority == _arg2.Priority)
        {
            if (_arg1.ActorRefID < _arg2.ActorRefID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Handles a started operation for an actor that already has slots. A slot with the same
    /// operationId switches to the operating view and makes the result true. A slot for that actor
    /// with a different operation is released. Slots with a null info or operation are skipped.
    /// </summary>
    private bool _startActorOperation(Actor3DRecOpInfo _opInfo)
    {
        bool result = false;
        if (null == _opInfo || null == this._m_lOnUseRecOpItemList)
        {
            return result;
        }
        WCGGGUIWndBattleRecOpItem tempOpItem = null;
        for (int iIdx = 0; iIdx < this._m_lOnUseRecOpItemList.Count; iIdx++)
        {
            tempOpItem = this._m_lOnUseRecOpItemList[iIdx];
            if ((null == tempOpItem) 
                || (null == tempOpItem.RecOperationInfo) 
                || (null == tempOpItem.RecOperationInfo.Operation) 
                || (null == _opInfo.Operation) 
                || tempOpItem.RecOperationInfo.ActorRefID != _opInfo.ActorRefID)
            {
                continue;
            }
            if (tempOpItem.RecOperationInfo.Operation.operationId == _opInfo.Operation.operationId)
            {
                tempOpItem.chgView(true);
                result = true;
            }
            else
            {
                this._operationCompleteChg(tempOpItem);
                // Releasing removes the slot from the list being walked, so the index steps back
                // to visit the element that moved into this position. For example, with [A(actor
                // 5, op 1), B(actor 5, op 2)] and op 2 arriving, A is released and B shifts to
                // index 0. The index goes to -1, then back to 0, and B is matched.
                iIdx--;
            }
        }
        return result;
    }

    /// <summary>
    /// Handles NEW_REC_OP_START; the info is the payload's first element. A slot already showing
    /// that actor's operation is reused first. Otherwise a free slot is claimed, but only when the
    /// pool is not full.
    /// </summary>
    private void _onOperationStateChanged(params object[] _objs)
    {
        Actor3DRecOpInfo curItemInfo = _objs[0] as Actor3DRecOpInfo;

        if (null == curItemInfo)
        {
            return;
        }
        if (this._startActorOperation(curItemInfo))
        {
            return;
        }

        if (this.recOperationListIsFull())
        {
            return;
        }

        WCGGGUIWndBattleRecOpItem curWndItem = this.getNotUseItem();
        if (null == curWndItem)
        {
            return;
        }
        curWndItem.InitItemInfo(curItemInfo);
    }

    /// <summary>
    /// Returns a slot to the free list and scales it to zero. Remove does nothing if the slot was
    /// not in use, but the slot is still added to the free list.
    /// </summary>
    private void _operationCompleteChg(WCGGGUIWndBattleRecOpItem _item)
    {
        if (null == this._m_lOnUseRecOpItemList || null == this._m_lNotUseRecOpItemList || null == _item)
        {
            return;
        }
        this._m_lOnUseRecOpItemList.Remove(_item);
        _item.setUIObjScale(0);
        this._m_lNotUseRecOpItemList.Add(_item);
    }

    /// <summary>
    /// Claims the first non-null free slot by moving it into the in-use list before returning it;
    /// the caller then fills it with InitItemInfo. Returning inside the loop means the list is
    /// never walked after it has been changed.
    /// </summary>
    public WCGGGUIWndBattleRecOpItem getNotUseItem()
    {
        if(null == this._m_lNotUseRecOpItemList || null == this._m_lOnUseRecOpItemList)
        {
            return null;
        }
        WCGGGUIWndBattleRecOpItem tempOpItem = null;
        for (int iIdx = 0; iIdx < this._m_lNotUseRecOpItemList.Count; iIdx++)
        {
            tempOpItem = this._m_lNotUseRecOpItemList[iIdx];
            if(null == tempOpItem)
            {
                continue;
            }
            
            this._m_lOnUseRecOpItemList.Add(tempOpItem);
            this._m_lNotUseRecOpItemList.Remove(tempOpItem);
            return tempOpItem;
        }
        return null;
    }

    /// <summary>
    /// Passes actor list changes to every in-use slot, and only while the bar is shown.
    /// </summary>
    private void _actorChangeDelegate(WCGActorLogic _logic, EWCGActorChgType _actorChgType)
    {
        if (!this.isShow)
        {
            return;
        }
        if (null != this._m_lOnUseRecOpItemList)
        {
            WCGGGUIWndBattleRecOpItem tempOpItem = null;
            for (int iIdx = 0; iIdx < this._m_lOnUseRecOpItemList.Count; iIdx++)
            {
                tempOpItem = this._m_lOnUseRecOpItemList[iIdx];
                if (null == tempOpItem)
                {
                    continue;
                }
                tempOpItem.actorChangeDelegate(_logic, _actorChgType);
            }
        }
    }

    /// <summary>
    /// Passes resource count changes to every in-use slot while the bar is shown.
    /// </summary>
    private void _checkResforItems(EWCGResouceType _resourceType, EWCGResourceTipType _resourceTipType, long _curValue, long _changeValue)
    {
        if(!this.isShow)
        {
            return;
        }
        if (null != this._m_lOnUseRecOpItemList)
        {
            WCGGGUIWndBattleRecOpItem tempOpItem = null;
            for (int iIdx = 0; iIdx < this._m_lOnUseRecOpItemList.Count; iIdx++)
            {
                tempOpItem = this._m_lOnUseRecOpItemList[iIdx];
                if (null == tempOpItem)
                {
                    continue;
                }
                tempOpItem.checkResforItems(_resourceType, _resourceTipType, _curValue, _changeValue);
            }
        }
    }

    /// <summary>
    /// Walks the in-use slots, removing those whose checkOperationConditionEnable is false and
    /// refreshing progress on the rest. The index advances only after a refresh, because a removal
    /// shifts the next slot into the current position.
    /// </summary>
    public void RefreWnd()
    {
        if (this._m_lOnUseRecOpItemList != null && this.isShow)
        {
            WCGGGUIWndBattleRecOpItem curItem = null;
            for (int iIdx = 0; iIdx < this._m_lOnUseRecOpItemList.Count; )
            {
                curItem = this._m_lOnUseRecOpItemList[iIdx];
                if (null == curItem)
                {
                    continue;
                }
                if (!curItem.checkOperationConditionEnable())
                {
                    this.RemoveOperation(curItem.RecOperationInfo);
                    continue;
                }
                curItem.RefreshItemInfo();
                iIdx++;
            }
        }
    }

    /// <summary>
    /// Looks up the in-use slot for the info with _findWndItemWithOpInfo and releases it. Null
    /// input or no match does nothing.
    /// </summary>
    public void RemoveOperation(Actor3DRecOpInfo _opInfo)
    {
        if (null == _opInfo || null == this._m_lOnUseRecOpItemList)
        {
            return;
        }
        WCGGGUIWndBattleRecOpItem itemWnd = this._findWndItemWithOpInfo(_opInfo);
        if (null == itemWnd)
        {
            return;
        }
        this._operationCompleteChg(itemWnd);
    }

    /// <summary>
    /// Opens the technology tree window only when the battle manager allows that window type.
    /// </summary>
    private void _onTechnologyTreesBtnClick(GameObject _go)
    {
        if (_AWCGGStageBattle.instance.BattleMgr.judgeWndEnable(EWCGWndType.TECHNOLOGY_UI))
        {
            WCGGGUIWndBattleTechnologyTrees.instance.showWnd();
        }
    }

    /// <summary>
    /// Offers a list of candidate operations. Candidates that already have a slot are skipped.
    /// Otherwise a free slot is claimed, or, when the pool is full, an in-use slot the candidate
    /// outranks is filled with it in place. The first candidate that finds neither a free slot nor
    /// a replacement ends the whole pass, so later candidates are not tried.
    /// </summary>
    public void changeOpItem(List<Actor3DRecOpInfo> _CanRecOplist)
    {
        if(null == this._m_lOnUseRecOpItemList || null == _CanRecOplist)
        {
            return;
        }
        Actor3DRecOpInfo tempInfo = null;
        for (int iIdx = 0; iIdx < _CanRecOplist.Count; iIdx++)
        {
            tempInfo = _CanRecOplist[iIdx];
            if (null == tempInfo)
            {
                continue;
            }

            if (null != this._findWndItemWithOpInfo(tempInfo))
            {
                continue;
            }
            if (this.recOperationListIsFull())
            {
                WCGGGUIWndBattleRecOpItem replaceItem = this._replaceOrNot(tempInfo);
                if (null == replaceItem)
                {
                    return;
                }
                replaceItem.InitItemInfo(tempInfo);
            }
            else
            {
                WCGGGUIWndBattleRecOpItem tempWndItem = this.getNotUseItem();
                if(null == tempWndItem)
                {
                    return;
                }
                tempWndItem.InitItemInfo(tempInfo);
            }
        }
    }

    /// <summary>
    /// Returns the first in-use slot that _info outranks under _checkPriority and whose operation
    /// has no progress yet. Null means no replacement.
    /// </summary>
    private WCGGGUIWndBattleRecOpItem _replaceOrNot(Actor3DRecOpInfo _info)
    {
        if(null == this._m_lOnUseRecOpItemList)
        {
            return null;
        }
        WCGGGUIWndBattleRecOpItem tempWndItem = null;
        for (int iIdx = 0; iIdx < this._m_lOnUseRecOpItemList.Count; iIdx++)
        {
            tempWndItem = this._m_lOnUseRecOpItemList[iIdx];
            if (null == tempWndItem)
            {
                continue;
            }
            if (this._checkPriority(_info, tempWndItem.RecOperationInfo) && tempWndItem.RecOperationInfo.processRate() == 0)
            {
                return tempWndItem;
            }
        }
        return null;
    }

    /// <summary>
    /// Sends an operation change to each in-use slot. Only the matching slot reacts, and it may
    /// release itself through playerDone.
    /// </summary>
    public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _actorOperation)
    {
        if (null == this._m_lOnUseRecOpItemList)
        {
            return;
        }
        WCGGGUIWndBattleRecOpItem curItem = null;
        for (int iIdx = 0; iIdx < this._m_lOnUseRecOpItemList.Count; iIdx++)
        {
            curItem = this._m_lOnUseRecOpItemList[iIdx];
            if (null == curItem)
            {
                continue;
            }
            curItem.operationChgeDelegate(_logic, _actorOperation);
        }
    }

    /// <summary>
    /// Each slot decides whether the cancel concerns it. When it returns true, the bar releases
    /// that slot at once.
    /// </summary>
    public void onActorOperationCancel(WCGActorLogic _logic, WCGActorOperation _actorOperation)
    {
        if (null == this._m_lOnUseRecOpItemList)
        {
            return;
        }
        WCGGGUIWndBattleRecOpItem curItem = null;
        for (int iIdx = 0; iIdx < this._m_lOnUseRecOpItemList.Count; iIdx++)
        {
            curItem = this._m_lOnUseRecOpItemList[iIdx];
            if (null == curItem)
            {
                continue;
            }
            if (curItem.operationCancel(_logic, _actorOperation))
            {
                this._operationCompleteChg(curItem);
            }
        }
    }

    /// <summary>
    /// Unlike RemoveOperation, this passes the lookup result straight on; a null result is ignored
    /// by _operationCompleteChg.
    /// </summary>
    public void removeOperation(Actor3DRecOpInfo _itemInfo)
    {
        this._operationCompleteChg(this._findWndItemWithOpInfo(_itemInfo));
    }

    public void setTechnologyBtnEnable(bool _isShow)
    {
        if (null == this.wnd)
        {
            return;
        }
        GarvaFen.ALUGUICommon.setGameObjEnable(this.wnd.technologyTreesBtn, _isShow);
    }

    /// <summary>
    /// Finds the in-use slot for the same actor that is either already ON_THE_WAY or shows the same
    /// operationId. A null slot or a slot without info ends the search with null.
    /// </summary>
    private WCGGGUIWndBattleRecOpItem _findWndItemWithOpInfo(Actor3DRecOpInfo _opInfo)
    {
        if (null == this._m_lOnUseRecOpItemList)
        {
            return null;
        }
        if (null == _opInfo)
        {
            return null;
        }
        Actor3DRecOpInfo tempOpInfo = null;
        WCGGGUIWndBattleRecOpItem tempWndItem = null;
        for (int iIdx = 0; iIdx < this._m_lOnUseRecOpItemList.Count; iIdx++)
        {
            tempWndItem = this._m_lOnUseRecOpItemList[iIdx];
            if(null == tempWndItem)
            {
                return null;
            }
            tempOpInfo = tempWndItem.RecOperationInfo;
            if (null == tempOpInfo)
            {
                return null;
            }
            if (tempOpInfo.ActorRefID == _opInfo.ActorRefID)
            {
                if (tempOpInfo.Complete == EWCGOperationStateType.ON_THE_WAY || tempOpInfo.Operation.operationId == _opInfo.Operation.operationId)
                {
                    return this._m_lOnUseRecOpItemList[iIdx];
                }
            }
        }
        return null;
    }
}
