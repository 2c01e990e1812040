/*
 * Drives one recommended-operation entry of the grid: the operation's icon, owner icon, translated
 * name and description, resource costs and progress, plus a switch between an in-progress and a
 * not-started view. InitItemInfo binds an Actor3DRecOpInfo, and the confirm and cancel buttons
 * pass straight to that info. While shown, the entry listens to the self team's resource and
 * actor-list changes. It asks WCGGGUIWndBattleRecOperationBar to drop it when resources no longer
 * cover the cost or its actor is removed. On completion a "done" animation plays before
 * OperationCompleteChg lets the grid remove the entry.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndBattleRecOperationItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleRecOperationItem> {
    private WCGGuiWndSprite                                 _m_wItemImage;
    private WCGGuiWndTexture                                _m_wAscriptionImage;
    private Actor3DRecOpInfo                                _m_dItemInfo;
    private Action<WCGGGUIWndBattleRecOperationItem>        _m_dOperationCompleteChg;
    /// <summary>
    /// Set to the self team at the end of _onWndInitDone; the show and hide hooks subscribe to and
    /// unsubscribe from its events only when it is set.
    /// </summary>
    private WCGBattleTeam                                   _m_btTeam       = null;
    private List<WCGGGUIWndCommonBattleResItem>             _m_lBattleResList;
    private WCGGGUIWndCommonBattleResItem                   tempResUIItem;
    private WCGActorLogic                                   _m_aActorLogicTemp;

    public WCGGGUIWndBattleRecOperationItem(WCGGGUIMonoBattleRecOperationItem _wnd) : base(_wnd) { }

    public  Actor3DRecOpInfo         RecOperationInfo {
        get { return _m_dItemInfo; }
    }
    /// <summary>
    /// The grid sets this to its removal handler, and _operationCompleted invokes it with this
    /// entry.
    /// </summary>
    public  Action<WCGGGUIWndBattleRecOperationItem> OperationCompleteChg { 
        get { return _m_dOperationCompleteChg;  }
        set { _m_dOperationCompleteChg = value; }
    }
    protected override void _onDiscard() {
        if(null != _m_wItemImage) {
            _m_wItemImage.discard();
        }
        _m_wItemImage               =   null;
        if(null != _m_wAscriptionImage) {
            _m_wAscriptionImage.discard();
        }
        _m_wAscriptionImage         =   null;
        _m_dItemInfo                =   null;
        _m_dOperationCompleteChg    =   null;
        if(null != _m_lBattleResList) {
            _m_lBattleResList.Clear();
        }
        _m_lBattleResList           = null;
    }
    protected override void _onHideWnd() {
        if(null != _m_btTeam) {
            _m_btTeam.ResourceMgr.onResourceCountChg -= _checkResforItems;
            _m_btTeam._m_dActorListChg -= _actorChangeDelegate;
        }
    }
    protected override void _onReset() {
        if(null != _m_wItemImage) {
            _m_wItemImage.discardTexture();
        }
        if(null != _m_wAscriptionImage) {
            _m_wAscriptionImage.discardTexture();
        }
        _m_dOperationCompleteChg    =  null;
        if(null != _m_lBattleResList) {
            _m_lBattleResList.Clear();
        }
    }
    protected override void _onShowWnd() {
        if(null != _m_btTeam) {
            _m_btTeam.ResourceMgr.onResourceCountChg += _checkResforItems;
            _m_btTeam._m_dActorListChg += _actorChangeDelegate;
        }
    }
    protected override void _onWndInitDone() {
        if(null == wnd) {
            return;
        }
        if(null != wnd.image) {
            _m_wItemImage           = new WCGGuiWndSprite       (wnd.image        );
        }
        if(null != wnd.ascriptionIcon) {
            _m_wAscriptionImage     = new WCGGuiWndTexture      (wnd.ascriptionIcon  );
        }
        if(wnd.cancelButton != null) {
            ALUGUICommon.combineBtnClick(wnd.cancelButton,_onCancelClick);
        }
        if(wnd.ComfirmButton != null) {
            ALUGUICommon.combineBtnClick(wnd.ComfirmButton, _onComfirmClick);
        }
        _m_dOperationCompleteChg    = null;

        // The not-started objects start disabled; _chgView later sets both lists opposite to each
        // other.
        for(int i = 0;i < wnd.onNotOperationingShowList.Count; i++) {
            ALUGUICommon.setGameObjDisable(wnd.onNotOperationingShowList[i]);
        }

        _m_lBattleResList = new List<WCGGGUIWndCommonBattleResItem>();
        if(null != wnd.monoBattleResItemList) {
            WCGGGUIMonoCommonBattleResItem mono = null;
            for(int i = 0;i < wnd.monoBattleResItemList.Count;i++) {
                mono = wnd.monoBattleResItemList[i];
                if(null == mono) {
                    continue;
                }
                tempResUIItem = new WCGGGUIWndCommonBattleResItem(mono);
                _m_lBattleResList.Add(tempResUIItem);
            }
        }

        _m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
    }
    private void _onCancelClick(GameObject _go) {
        if(null == _m_dItemInfo) {
            return;
        }
        _chgView(false);
        _m_dItemInfo.cancelOp();
    }
    private void _onComfirmClick(GameObject obj) {
        if(null == _m_dItemInfo) {
            return;
        }
        _m_dItemInfo.comfirmOp();
    }
    private void SetSliderScale(float _scale) {
        if(null == wnd) {
            return;
        }
        // Only positive scales reach the slider; a zero or negative scale leaves the slider at its
        // current value.
        if(_scale > 0.0f) {
            ALUGUICommon.setSliderScale(wnd.sldImage, _scale);
        }
    }
    private void _setText(string _introduce, string _desc) {
        if(wnd == null) {
            return;
        }
        if(wnd.nameText != null) {
            ALUGUICommon.setLabelTxt(wnd.nameText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_introduce));
        }
        if(wnd.desText != null) {
            ALUGUICommon.setLabelTxt(wnd.desText, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_desc));
        }
    }
    private void SetImage(WCGGSpriteIndex _image,WCGGTextureIndex _ascriptionImage) {
        if(null != _m_wItemImage && null != _image) {
            _m_wItemImage.setTexture(_image);
        }
        if(null != _m_wAscriptionImage && null != _ascriptionImage) {
            _m_wAscriptionImage.setTexture(_ascriptionImage);
        }
    }
    private void SetAnimation(string _trigger) {
        if(null == wnd || null == wnd.animator) {
            return;
        }
        wnd.animator.SetTrigger(_trigger);
    }
    public void RefreshItemInfo() {
        if(null == _m_dItemInfo) {
            return;
        }
        // Not-begun operations pass 0, which SetSliderScale ignores; other states pass
        // processRate.
        SetSliderScale(_m_dItemInfo.Complete == EWCGOperationStateType.NOT_BEGIN ? 0.0f : _m_dItemInfo.processRate());
    }
    public void InitItemInfo(Actor3DRecOpInfo _actor3dRecOpInfo) {
        if(null == _actor3dRecOpInfo || null == wnd) {
            return;
        }
        _m_dItemInfo = _actor3dRecOpInfo;
        if(null != wnd) {
            wnd.setRecOpShowOfActorTypeInfo(_m_dItemInfo.ShowActorType);
        }
        SetImage(_actor3dRecOpInfo.icon, _actor3dRecOpInfo.AscriptionIcon);
        SetSliderScale(0.0f);
        // An info already on the way opens in the in-progress view; any other state opens in the
        // not-started view.
        _chgView(_actor3dRecOpInfo.Complete == EWCGOperationStateType.ON_THE_WAY);
        // Without an Operation, the text and cost slots keep whatever an earlier binding put
        // there.
        if (_actor3dRecOpInfo.Operation == null) return;
        _setText(_actor3dRecOpInfo.operationIntroduce, _actor3dRecOpInfo.operationDesc);
        _refreshResCost(_m_btTeam,_actor3dRecOpInfo.Operation.cost_condition_list);
    }
    
    private void _refreshResCost(WCGBattleTeam _team,List<WCGActorCost> _actorCostList) {
        WCGActorCost actorCost = null;
        int showItemCount = 0;
        // Costs fill slots in order, skipping null costs. Example with costs {A, null, B} and
        // three slots: slot 0 shows A, slot 1 shows B, and the second loop hides slot 2; with only
        // one slot, B is not shown.
        for(int i = 0; i < _actorCostList.Count; i++) {
            if(showItemCount >= _m_lBattleResList.Count) {
                break;
            }
            actorCost = _actorCostList[i];
            if(null == actorCost) { continue; }
            tempResUIItem = _m_lBattleResList[showItemCount];
            tempResUIItem.showWnd();
            // The cost is shown divided by 100, so a produce_cost of 500 displays as 5.
            tempResUIItem.setBattleResItem(actorCost.cost_resource_type, actorCost.produce_cost / 100, string.Empty);
            showItemCount++;
        }

        // Slots from showItemCount on are hidden; a null cost skipped above takes no slot.
        for(int i = showItemCount; i < _m_lBattleResList.Count; i++) {
            tempResUIItem = _m_lBattleResList[i];
            if(null == tempResUIItem) { continue; }
            tempResUIItem.hideWnd();
        }
    }
    public void operationChgeDelegate(WCGActorLogic _logic, WCGActorOperation _actorOperation) {
        if(null == _logic || null == _actorOperation || null == _m_dItemInfo) {
            return;
        }

        // React only when the event is for this entry's actor and its operation compares equal
        // with ==.
        if(_logic.ActorRef.id == _m_dItemInfo.ActorRefID && _actorOperation == _m_dItemInfo.Operation) {
            if(_m_dItemInfo.Complete == EWCGOperationStateType.NOT_BEGIN) {
                _chgView(false);
            } else if(_m_dItemInfo.Complete == EWCGOperationStateType.ON_THE_WAY) {

                _chgView(true);
            } else {
                // Completed: play the "done" trigger, then, when the window exists, run
                // _operationCompleted after wnd.exitTime so the animation can play before the grid
                // removes the entry.
                SetAnimation("done");
                if(null != wnd) {
                    ALMonoTaskMgr.instance.addMonoTask(new ALCommonActionMonoTask(() => { _operationCompleted(); }),wnd.exitTime);
                } else {
                    _operationCompleted();
                }
            }
        }
    }
    public bool operationCancel(WCGActorLogic _logic, WCGActorOperation _actorOperation) {
        // Uses the same actor and operation test as operationChgeDelegate. The view goes back to
        // not-started, and the result, true when checkEnable holds, tells the grid to remove this
        // entry.
        if(_logic.ActorRef.id == _m_dItemInfo.ActorRefID && _actorOperation == _m_dItemInfo.Operation) {
            _chgView(false);
            return (null == _m_dItemInfo || _m_dItemInfo.checkEnable() == true) ? true : false;
        }
        return false;
    }
    private void _operationCompleted() {
        if(null != _m_dOperationCompleteChg) {
            _m_dOperationCompleteChg(this);
        }
    }

    private void _checkResforItems(EWCGResouceType _resourceType, EWCGResourceTipType _resourceTipType, long _curValue, long _changeValue) {
        // Resource changes are ignored while the entry is hidden.
        if(!isShow) {
            return;
        }
        if(null == _m_dItemInfo || null == _m_dItemInfo.Operation) {
            return;
        }
        // Runs only when the team can no longer pay the operation's cost list.
        if(null != _m_btTeam && !_m_btTeam.ResourceMgr.OperationEnough(_m_dItemInfo.Operation.cost_condition_list)) {
            _m_aActorLogicTemp = _m_btTeam.ActorMgr.getFirstActor(_m_dItemInfo.ActorLevel);
            // Keep the entry if the first actor found for ActorLevel is running this same
            // operation as its temporary operation.
            if(_m_aActorLogicTemp != null && _m_aActorLogicTemp.OperationInfo.isTempOpIng && _m_aActorLogicTemp.OperationInfo.TempOperation.operationId == _m_dItemInfo.Operation.operationId) {
                return;
            }
            // Otherwise the entry is dropped unless it is already on the way.
            if(_m_dItemInfo.Complete != EWCGOperationStateType.ON_THE_WAY) {
                WCGGGUIWndBattleRecOperationBar.instance.removeOperation(_m_dItemInfo);
            }
        }
    }

    public bool checkOperationConditionEnable() {
        // Returns false when there is no info, or when the done-condition list is enabled for the
        // self team's first actor matching ActorRefID. Returns true when Operation is null or
        // those conditions are not met. The grid's RefreshWnd removes entries for which this is
        // false.
        return !(null == _m_dItemInfo || (null != _m_dItemInfo.Operation && WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_dItemInfo.Operation.actor_conditon_done_list,_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_m_dItemInfo.ActorRefID),null, 0L)));

    }

    private void _actorChangeDelegate(WCGActorLogic _logic, EWCGActorChgType _actorChgType) {
        // Only removal events matter; an entry whose actor leaves the team asks the bar to remove
        // it.
        if(null == _logic || _actorChgType != EWCGActorChgType.REMOVE) {
            return;
        }
        if(null == _m_dItemInfo || null == _m_dItemInfo.Operation) {
            return;
        }
        if(_m_dItemInfo.ActorRefID == _logic.ActorRef.id) {
            WCGGGUIWndBattleRecOperationBar.instance.removeOperation(_m_dItemInfo);
        }
    }
    public void chgView(bool _isOnOepration) {
        _chgView(_isOnOepration);
    }
    private void _chgView(bool _isOnOepration) {
        if(wnd == null) return;
        // The two lists are set opposite each other: true enables the in-progress objects and
        // disables the not-started ones, false does the reverse.
        for(int i=0;i<wnd.onOperationingShowList.Count;i++) {
            ALUGUICommon.setGameObjEnable(wnd.onOperationingShowList[i], _isOnOepration);
        }
        for(int i=0;i<wnd.onNotOperationingShowList.Count;i++) {
            ALUGUICommon.setGameObjEnable(wnd.onNotOperationingShowList[i],!_isOnOepration);
        }
    }
}
