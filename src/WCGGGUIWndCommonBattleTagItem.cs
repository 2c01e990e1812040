/*
 * Keeps one battle tag item in sync with a bound actor: its icon, its team's main city level, an
 * HP bar, a row of buff layer icons and up-tip markers for available operations. setActorRef
 * subscribes to the actor's value and buff events and to its team's value events. Every rebind,
 * reset or discard removes those subscriptions first. setBuffLayer must run before updateUpTipTag,
 * because it picks the farmerTipUp object that updateUpTipTag then shows or hides. Clicking the
 * tag moves the battle camera to the actor and selects it.
 */
using System;
using UnityEngine;
using GarvaFen;


public class WCGGGUIWndCommonBattleTagItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoCommonBattleTagItem> {

#region 计算缓存
    private WCGActorLogic _m_actorLogic;
    private WCGGuiWndTexture _m_wtTexIconWnd;
    /// <summary>
    /// The up-tip slot just past the last lit buff layer, chosen by setBuffLayer. It is null when
    /// the buff is at max or no such slot exists.
    /// </summary>
    private GameObject farmerTipUp;
#endregion

    public WCGGGUIWndCommonBattleTagItem(WCGGGUIMonoCommonBattleTagItem _mono)
        : base(_mono) {

    }

    public WCGActorLogic actorLogic {
        get {
            return _m_actorLogic;
        }
    }

    /// <summary>
    /// Left empty, so calling showWnd or hideWnd on this item changes nothing.
    /// </summary>
    public override void showWnd() {
    }

    public override void hideWnd() {
    }

    protected override void _onShowWnd() {

    }

    protected override void _onHideWnd() {

    }

    protected override void _onReset() {
        if (_m_actorLogic != null) {
            _m_actorLogic.ValueTypeChg -= onValueTypeChanged;
            _m_actorLogic.BuffChg -= onBuffObjChg;
            _m_actorLogic.BelongTeam.TeamValueTypeChg -= onTeamValueTypeChg;
        }
        if (_m_wtTexIconWnd != null)
            _m_wtTexIconWnd.discardTexture();
        _m_actorLogic = null;
        clearBuffLayer();
        // Hides the big up-tip node so a reused tag shows no stale marker.
        ALUGUICommon.setGameObjEnable(wnd.nodeTipUp, false);
    }

    /// <summary>
    /// Does the same unsubscribing as a reset, but also drops the icon wrapper.
    /// </summary>
    protected override void _onDiscard() {
        if (_m_actorLogic != null) {
            _m_actorLogic.ValueTypeChg -= onValueTypeChanged;
            _m_actorLogic.BuffChg -= onBuffObjChg;
            _m_actorLogic.BelongTeam.TeamValueTypeChg -= onTeamValueTypeChg;
        }
        if (_m_wtTexIconWnd != null)
            _m_wtTexIconWnd.discardTexture();

        _m_wtTexIconWnd = null;
        _m_actorLogic = null;
    }

    protected override void _onWndInitDone() {
        if (null == wnd)
            return;

        if (null != wnd.rImgIcon) {
            _m_wtTexIconWnd = new WCGGuiWndTexture(wnd.rImgIcon);
        }
        ALUGUICommon.combineBtnClick(wnd.btnSelect, _onClickButton);
        clearBuffLayer();
        ALUGUICommon.setGameObjEnable(wnd.nodeTipUp, false);
    }

    /// <summary>
    /// Binding null resets the tag. Binding a new actor first removes the old actor's
    /// subscriptions.
    /// </summary>
    public void setActorRef(WCGActorLogic _actorLogic) {
        if (_m_actorLogic != null) {
            _m_actorLogic.ValueTypeChg -= onValueTypeChanged;
            _m_actorLogic.BuffChg -= onBuffObjChg;
            _m_actorLogic.BelongTeam.TeamValueTypeChg -= onTeamValueTypeChg;
        }
        _m_actorLogic = _actorLogic;
        if (_actorLogic == null) {
            resetWnd();
            return;
        }
        // Subscriptions are added only after the null check, so a null bind leaves nothing
        // subscribed.
        _m_actorLogic.ValueTypeChg += onValueTypeChanged;
        _m_actorLogic.BuffChg += onBuffObjChg;
        _m_actorLogic.BelongTeam.TeamValueTypeChg += onTeamValueTypeChg;

        _m_wtTexIconWnd.showWnd();
        _m_wtTexIconWnd.setTexture(_actorLogic.ActorRef.icon);
        ALUGUICommon.setLabelTxt(wnd.txtLv, _actorLogic.BelongTeam.mainCityLvl);
        refreshBlood();
        setBuffLayer();
        updateUpTipTag();
    }

    void onValueTypeChanged(EWCGValueType _valueType, Int64 _value) {
        // Only HP and MAX_HP changes redraw the bar; other value changes are ignored.
        if (_valueType == EWCGValueType.HP ||
            _valueType == EWCGValueType.MAX_HP) {
            refreshBlood();
        }
    }

    void onBuffObjChg() {
        setBuffLayer();
        updateUpTipTag();
    }

    /// <summary>
    /// The level is refreshed only on MAIN_CITY_LV changes.
    /// </summary>
    void onTeamValueTypeChg(EWCGTeamValueType _teamValueType, Int64 _value) {
        // Ignores events once the tag is unbound or the window is gone.
        if (null == wnd || _m_actorLogic == null || _m_actorLogic.BelongTeam == null)
            return;

        if (_teamValueType == EWCGTeamValueType.MAIN_CITY_LV) {
            ALUGUICommon.setLabelTxt(wnd.txtLv, _m_actorLogic.BelongTeam.mainCityLvl);
        }
    }

    void refreshBlood() {
        if (wnd == null) {
            return;
        }

        if (_m_actorLogic == null) {
            return;
        }

        if (wnd.imgHp != null)
            wnd.imgHp.fillAmount = (float)(_m_actorLogic.valueMgr.HP / _m_actorLogic.valueMgr.MaxHP);
    }

    void setBuffLayer() {
        if (wnd.imgFarmers == null)
            return;

        int _siLen = wnd.imgFarmers.Count;
        if (_siLen == 0)
            return;

        // Hides the previously chosen up-tip before choosing a new one, so a changed layer count
        // does not leave an old marker lit.
        ALUGUICommon.setGameObjEnable(farmerTipUp, false);
        farmerTipUp = null;
        BuffObj _buff = _m_actorLogic.BuffMgr.GetBuffByGroup(_m_actorLogic.ActorRef.battle_tag_notice_buff_group_id);
        if (_buff == null) {
            clearBuffLayer();
            return;
        }

        // Example: with 4 farmer images and a buff of 2 layers, images 0 and 1 are lit and 2 and 3
        // are hidden; if the buff is not at max, imgFarmersTipUp[2] is picked. A buff of 6 layers
        // would clamp to 4.
        tempBufflayers = Mathf.Min(_buff.Layers, _siLen);
        GameObject _goFarmer = null;
        for (int i = 0; i < tempBufflayers; i++) {
            _goFarmer = wnd.imgFarmers[i];
            if (null == _goFarmer)
                continue;

            ALUGUICommon.setGameObjEnable(_goFarmer, true);
        }

        for (int i = tempBufflayers; i < _siLen; i++) {
            _goFarmer = wnd.imgFarmers[i];
            if (null == _goFarmer)
                continue;

            ALUGUICommon.setGameObjEnable(wnd.imgFarmers[i], false);
        }

        if (!_buff.IsMax && wnd.imgFarmersTipUp != null && tempBufflayers < wnd.imgFarmersTipUp.Count) {
            farmerTipUp = wnd.imgFarmersTipUp[tempBufflayers];
        }
    }

    void clearBuffLayer() {
        GameObject _goFarmer = null;
        if (wnd.imgFarmers != null) {
            for (Int32 i = 0; i < wnd.imgFarmers.Count; ++i) {
                _goFarmer = wnd.imgFarmers[i];
                if (null == _goFarmer)
                    continue;

                ALUGUICommon.setGameObjEnable(wnd.imgFarmers[i], false);
            }
        }

        if (wnd.imgFarmersTipUp != null) {
            for (Int32 i = 0; i < wnd.imgFarmersTipUp.Count; ++i) {
                _goFarmer = wnd.imgFarmersTipUp[i];
                if (null == _goFarmer)
                    continue;

                ALUGUICommon.setGameObjEnable(wnd.imgFarmersTipUp[i], false);
            }
        }
    }

    /// <summary>
    /// Scratch fields reused between calls; setBuffLayer writes tempBufflayers and updateUpTipTag
    /// writes tempCount.
    /// </summary>
    WCGActorOperation tmpActorOp = null;
    int tempBufflayers;
    int tempCount;
    public void updateUpTipTag() {
        if (_m_actorLogic == null)
            return;
        tmpActorOp = null;
        tempCount = 0;

        // Operations with tag type NONE are skipped. One that is both affordable and enabled
        // counts toward the big tip if BIG, or lights farmerTipUp if SMALL. A SMALL one that fails
        // either check hides farmerTipUp, so the last SMALL operation in the list decides.
        for (int i = 0; i < _m_actorLogic.ActorLevel.operation_list.Count; i++) {
            tmpActorOp = _m_actorLogic.ActorLevel.operation_list[i];
            if (tmpActorOp == null)
                continue;

            if (tmpActorOp.op_battle_tag_type == EWCGOperationBattleTagType.NONE)
                continue;

            if (_m_actorLogic.BelongTeam.ResourceMgr.OperationEnough(tmpActorOp.cost_condition_list) &&
                WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(tmpActorOp.actor_condition_list, _m_actorLogic)) {
                if (tmpActorOp.op_battle_tag_type == EWCGOperationBattleTagType.BIG) {
                    tempCount++;
                } else if (tmpActorOp.op_battle_tag_type == EWCGOperationBattleTagType.SMALL) {
                    ALUGUICommon.setGameObjEnable(farmerTipUp, true);
                }
            } else if (tmpActorOp.op_battle_tag_type == EWCGOperationBattleTagType.SMALL) {
                ALUGUICommon.setGameObjEnable(farmerTipUp, false);
            }
        }
        // The big up-tip node shows when at least one BIG operation passed both checks.
        ALUGUICommon.setGameObjEnable(wnd.nodeTipUp, tempCount > 0);
    }

    void _onClickButton(GameObject _go) {
        if (_m_actorLogic == null || _m_actorLogic.ActorView == null)
            return;

        // Calls addDragOpSerialize before moving the view to the actor's centre and selecting the
        // actor on its team.
        WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
        WCGSingleton<WCGBattleCameraControl>.instance.setViewWorld(_m_actorLogic.CenterPos.ToVector3(0F));
        _m_actorLogic.BelongTeam.ActorMgr.setSelectActor(_m_actorLogic);
    }

}
