/*
 * Shows one hero slot in the replay or spectator battle UI: the hero icon, first-skill icon, card
 * level, lock and build state, revive or build timer, skill cooldown, energy, health and shield
 * bars, and a talent-level tag. setHeroRef binds the slot to a team and a hero info, then
 * setHeroUIView and refreshStateInfo redraw from that info and can be called again each time the
 * battle state changes. Pressing the focus button starts a per-frame task that keeps the battle
 * camera on the hero. The task stops once the press ends, the slot is reset, or a newer press
 * bumps the shared serial. A long press opens the actor tooltip.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using GarvaFen;

//*******************************************
// 文件名：WCGGGUIWndReplayHeroItem.cs
//
// 文件描述：WCGGGUIWndReplayHeroItem
//*******************************************

public class WCGGGUIWndReplayHeroItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoReplayHeroItem>
{

    //*************************************************************
    // 构造函数
    //*************************************************************
    public WCGGGUIWndReplayHeroItem(WCGGGUIMonoReplayHeroItem _wnd)
        : base(_wnd)
    {

    }

    /// <summary>
    /// Hero info bound by the last setHeroRef call; stays null until then.
    /// </summary>
    public WCGActorHeroMgr.WCGActorHeroInfo HeroInfo
    {
        get
        {
            return _m_hiHeroInfo;
        }
    }
    
    //*************************************************************
    // 成员变量
    //*************************************************************
    public class WCGGGUIAudienceFixedHeroViewMonoTask : _IALBaseMonoTask
    {
        /// <summary>
        /// Value of the item's _m_lSerialize when this task was created; deal() compares it against
        /// the item's current value.
        /// </summary>
        private long serialize;
        private WCGGGUIWndReplayHeroItem heroItem;
        public WCGGGUIAudienceFixedHeroViewMonoTask(long _serialize,WCGGGUIWndReplayHeroItem _heroItem)
        {
            this.serialize = _serialize;
            this.heroItem = _heroItem;

            // Each camera-follow task registers with the camera control once, when it is created.
            WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
        }

        /// <summary>
        /// Runs once per frame and re-queues itself for the next frame only if every check passes,
        /// so returning early ends the chain. A task from an older press sees a serial mismatch and
        /// stops. For example, if two presses produce serials 1 and 2, only the task holding 2
        /// keeps moving the camera.
        /// </summary>
        public void deal()
        {
            if (heroItem == null || heroItem._m_hiHeroInfo == null || heroItem._m_hiHeroInfo.actorLogic == null)
            {
                return;
            }
            // Turned off by releasing the button, disFixedView, _onReset or _onDiscard.
            if (heroItem._m_bFixedView == false)
            {
                return;
            }
            if (serialize != heroItem._m_lSerialize)
            {
                return;
            }
            // Points the camera at the hero's current ViewPos every frame, so the camera tracks
            // the hero while it moves.
            WCGSingleton<WCGBattleCameraControl>.instance.setViewWorld(heroItem._m_hiHeroInfo.actorLogic.ViewPos);
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }
    //-----------------------------------------------------
    // 贴图 主图标
    private WCGGuiWndTexture _m_wtTexHero;

    //-----------------------------------------------------
    // 贴图 技能图标
    private WCGGuiWndSprite _m_wtIconSKill;

    // 天赋标签
    private WCGGGUIActorTalentLevelTagSubPrefab _m_wTalentTag;

    // 英雄信息
    private WCGActorHeroMgr.WCGActorHeroInfo _m_hiHeroInfo;

    //技能信息
    private WCGHeroSkill _m_lSkillInfo;
    //=---------------------------------------------------
    // 固定观察
    private bool _m_bFixedView = false;

    /// <summary>
    /// Raised by one on every press or toggle, so at most one follow task matches it at a time.
    /// </summary>
    private long _m_lSerialize = 0;

    /// <summary>
    /// Hero state last applied to the animator and used to pick the state-info object for greying.
    /// </summary>
    private EWCGHeroState _m_eCurShowState;
    private WCGBattleTeam _m_btTeam;

    //=========================================================
    // 销毁事件
    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }


    /// <summary>
    /// Frees the loaded textures but keeps the wrappers so the slot can be filled again. Clearing
    /// _m_bFixedView makes any running follow task stop on its next frame.
    /// </summary>
    protected override void _onReset()
    {

        if (_m_wtTexHero != null)
        {
            _m_wtTexHero.discardTexture();
        }


        if (_m_wtIconSKill != null)
        {
            _m_wtIconSKill.discardTexture();
        }

        _m_bFixedView = false;
    }

    /// <summary>
    /// Unlike _onReset, this discards the wrappers themselves and the talent tag, leaving the slot
    /// unusable until it is initialised again.
    /// </summary>
    protected override void _onDiscard()
    {

        if (_m_wtTexHero != null)
        {
            _m_wtTexHero.discard();
        }
        _m_wtTexHero = null;

        if (_m_wtIconSKill != null)
        {
            _m_wtIconSKill.discard();
        }
        _m_wtIconSKill = null;

        _m_bFixedView = false;

        if(_m_wTalentTag != null)
        {
            _m_wTalentTag.discard();
        }
        _m_wTalentTag = null;
    }

    /// <summary>
    /// Wraps only the image components that exist on the prefab, so later code checks these
    /// wrappers for null. Both press and long-press handlers go on the same focus button.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.rImagIcon)
        {
            _m_wtTexHero = new WCGGuiWndTexture(wnd.rImagIcon);
        }
        if (null != wnd.imgSkill)
        {
            _m_wtIconSKill = new WCGGuiWndSprite(wnd.imgSkill);
        }
        
        ALUGUICommon.combineBtnPress(wnd.focusHeroBtn, _onPressViewButton);
        ALUGUICommon.combineBtnLongPress(this.wnd.focusHeroBtn,this._onLongPressSelectButton);
        _m_bFixedView = false;
    }


    //========================================================
    private void _onPressViewButton(bool _isPress,PointerEventData _eventData)
    {
        // Raising the serial before creating the task means every earlier follow task stops. On
        // release (_isPress false), the new task also exits at once because fixed view is off.
        _m_lSerialize += 1;
        _m_bFixedView = _isPress;

		// The hero is marked as the selected actor while the button is held, and the selection is
		// cleared on release.
		_m_btTeam.ActorMgr.setSelectActor(_m_bFixedView ? _m_hiHeroInfo.actorLogic : null);

        ALMonoTaskMgr.instance.addMonoTask(new WCGGGUIAudienceFixedHeroViewMonoTask(_m_lSerialize,this));

    }


    public void disFixedView()
    {
        _m_bFixedView = false;
    }



    /// <summary>
    /// Toggle form of the focus action: each call flips fixed view and starts a new follow task
    /// under a new serial.
    /// </summary>
    private void _onFucusBtnClick(GameObject _go)
    {
        _m_lSerialize += 1;
        _m_bFixedView = !_m_bFixedView;

        ALMonoTaskMgr.instance.addMonoTask(new WCGGGUIAudienceFixedHeroViewMonoTask(_m_lSerialize,this));

    }

    /// <summary>
    /// Must run before the refresh methods, which read the team and hero info stored here. The
    /// skill icon always comes from the first entry of heroSkillList. The last two calls draw the
    /// state-dependent parts and the talent tag.
    /// </summary>
    public void setHeroRef(WCGBattleTeam _team,WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        _m_hiHeroInfo = _heroInfo;
        _m_lSkillInfo = _m_hiHeroInfo.actorLevel.heroSkillList[0];
        _m_btTeam = _team;
        if (_m_wtTexHero != null)
        {
            _m_wtTexHero.setTexture(_m_hiHeroInfo.actorRef.icon);

            _m_wtTexHero.showWnd();
        }

        if (null != _m_hiHeroInfo && null != _m_hiHeroInfo.actorLevel)
        {
            /*如果要修改文本，用这个方法*/
            ALUGUICommon.setLabelTxt(this.wnd.txtCardLevel, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _m_hiHeroInfo.cardLevelUIShow));
        }

        LANRARIASkillRefObj skillDef = WCGSingleton<WCGRefCoreMgr>.instance.skillMap.getRef(_m_lSkillInfo.skill_id);
        if (null != skillDef && null != _m_wtIconSKill)
        {
            _m_wtIconSKill.showWnd();
            _m_wtIconSKill.setTexture(skillDef.icon);
            /// 这个地方不能直接unloadRes
        }

        setHeroUIView();
        _showTalentLevelTag();

    }

    /// <summary>
    /// Order matters: the animator state and lock flags are set first, then _m_eCurShowState is
    /// updated and used to look up the state-info object. When the hero has no condition, greying
    /// depends on whether the team can unlock the hero. Otherwise it follows the state-info
    /// object's isGray flag, and a missing object leaves the slot ungreyed.
    /// </summary>
    public void setHeroUIView()
    {

        if (null == wnd)
        {
            return;
        }
        _setAnimState(_m_hiHeroInfo.heroState);
        _refreshHeroLockState();
        _m_eCurShowState = _m_hiHeroInfo.heroState;
        WCGGGUIMonoHeroStateUI stateInfoObj = wnd.getStateInfo(_m_eCurShowState);

        if (_m_hiHeroInfo.condition == null)
        {
        
           _setItemGray(!_m_btTeam.CanUnlockHero());
        }
        else
        {
            _setItemGray(null != stateInfoObj && stateInfoObj.isGray);
        }

        refreshStateInfo();
    }

    public void refreshHeroItem()
    {
        if (_m_hiHeroInfo == null)
        {
            return;
        }

        setHeroUIView();
    }

    /// <summary>
    /// Cheap per-update refresh. The timer always runs, but the energy and blood bars are drawn
    /// only for a hero that has both a condition and a live actor logic.
    /// </summary>
    public void refreshStateInfo()
    {
        if (_m_hiHeroInfo == null)
        {
            return;
        }
        _refreshHeroCD();
     
        if (_m_hiHeroInfo.condition != null &&
            _m_hiHeroInfo.actorLogic != null)
        {
            _setActiveEnergyProgress();
            _setBloodBarValue();
        }
    }

    public void refreshTalentLevelTag()
    {
        _showTalentLevelTag();
    }

    /// <summary>
    /// The team's AI value for the hero's condition building gives a level. Level 0, a level above
    /// the talent_show count, or a missing table leaves any existing tag as it is. Otherwise entry
    /// level-1 picks the tag to show; for example, level 2 with talent_show [1,3,5] picks 3. An
    /// existing tag for the same value is only re-shown, and a different value discards it and
    /// loads a new one.
    /// </summary>
    private void _showTalentLevelTag()
    {
        if(_m_hiHeroInfo == null || _m_hiHeroInfo.conditionBuildingRef == null)
        {
            return ;
        }

        int level = _m_btTeam.teamAiValueMgr.getAIValue(_m_hiHeroInfo.conditionBuildingRef.id, 1000);
        if(level == 0)
        {
            return;
        }
        if(_m_hiHeroInfo.actorRef.talent_show == null)
        {
            return ;
        }
        if(level > _m_hiHeroInfo.actorRef.talent_show.Count)
        {
            return ;
        }
        int idx = level - 1;
        int sale = _m_hiHeroInfo.actorRef.talent_show[idx];
        if (_m_wTalentTag == null)
        {
            _loadActorTalentTag(sale);
        }
        else if(_m_wTalentTag.talentLevel != sale)
        {
            _m_wTalentTag.discard();
            _loadActorTalentTag(sale);
        }else
        {
            _m_wTalentTag.show();
        }
    }

    /// <summary>
    /// The tag prefab is created under talentLvTagParent and is shown from the load callback, once
    /// loading has finished.
    /// </summary>
    private void _loadActorTalentTag(int _talentLevel)
    {
        if(wnd == null)
        {
            return ;
        }
        WCGCommonAssetPathInfo tagAssetInfo = wnd.getTalentTagAssetPathInfo(_talentLevel);
        if(tagAssetInfo == null)
        {
            return ;
        }
        
        _m_wTalentTag = new WCGGGUIActorTalentLevelTagSubPrefab(tagAssetInfo,wnd.talentLvTagParent,_talentLevel);
        _m_wTalentTag.load(() =>
        {
            _m_wTalentTag.show();
        });
    }

    /// <summary>
    /// 刷新英雄CD
    /// </summary>
    private void _refreshHeroCD()
    {

        if (_m_hiHeroInfo == null)
        {
            return;
        }
        if(_m_hiHeroInfo.condition == null)
        {
            if(_m_hiHeroInfo.premise != null)
            {
                // With no current operation, the label is overwritten and the slider goes to zero.
                if(_m_hiHeroInfo.premise.OperationInfo == null)
                {
                    ALUGUICommon.setLabelTxt(wnd.txtTime, string.Format("", ""));
                    ALUGUICommon.setSliderTransScale(wnd.opProcess, 0);
                    return;
                }
                ALUGUICommon.setLabelTxt(wnd.txtTime, string.Format("{0:F1}S", _m_hiHeroInfo.premise.OperationInfo.curOperationTimeLeft));
                ALUGUICommon.setSliderTransScale(wnd.opProcess, _m_hiHeroInfo.premise.OperationInfo.curOperationDealedRate);
            }
        }
        else if(_m_hiHeroInfo.heroState == EWCGHeroState.RELIVE_ING)
        {
            ALUGUICommon.setSliderTransScale(wnd.opProcess, _m_hiHeroInfo.curProcess);
            ALUGUICommon.setLabelTxt(wnd.txtTime, string.Format("{0:F1}S", _m_hiHeroInfo.curProcessTimeLeft));
        }
    }

    private void _setActiveEnergyProgress()
    {
        if (null == wnd)
        {
            return;
        }

        if (_m_hiHeroInfo.actorLogic == null)
        {
            return;
        }

        // Uses whichever skill the skill manager reports as usable now. If there is none, the
        // cooldown and energy widgets keep their previous values.
        WCGActorUseSkillInfo useSkillInfo = _m_hiHeroInfo.actorLogic.SkillMgr.getCanUseSkillInfo();
        if (null == useSkillInfo || useSkillInfo.skillObj == null)
        {
            return;
        }

        if (null != wnd.imgCDProgress)
        {
            ALUGUICommon.setSliderScale(wnd.imgCDProgress, useSkillInfo.skillObj.getCDProgress());
            // The skill icon is shown in colour when checkCD passes and greyed otherwise.
            if (useSkillInfo.skillObj.checkCD())
            {
                WCGGameCommonInfo.disgrayImage(wnd.imgSkill);
            }
            else
            {
                WCGGameCommonInfo.grayImage(wnd.imgSkill);
            }
        }
        if (null != wnd.imgEnergyRate)
        {
            // SpPer is divided by 10000 to get a 0..1 scale; for example, 2500 gives a
            // quarter-filled bar.
            ALUGUICommon.setSliderScale(wnd.imgEnergyRate, _m_hiHeroInfo.actorLogic.valueMgr.SpPer / 10000.0f); // 1W
        }
    }

    private void _setBloodBarValue()
    {
        if (null == wnd)
        {
            return;
        }

        if (null == _m_hiHeroInfo || null == _m_hiHeroInfo.actorLogic)
        {
            return;
        }
        // The bar is hidden with a scale of 0 only when the hero has no shield and both HP and SP
        // are at or above their maximums. Any damage, spent SP or active shield makes it visible
        // again.
        if (_m_hiHeroInfo.actorLogic.BuffMgr.TotalShield == 0 &&
           _m_hiHeroInfo.actorLogic.valueMgr.HP >= _m_hiHeroInfo.actorLogic.valueMgr.MaxHP &&
           _m_hiHeroInfo.actorLogic.valueMgr.SP >= _m_hiHeroInfo.actorLogic.valueMgr.MaxSP)
        {
            ALUGUICommon.setUIObjScale(wnd.rectBloodBar, 0.0f);
        }
        else
        {
            ALUGUICommon.setUIObjScale(wnd.rectBloodBar, 1.0f);

        }
        ALUGUICommon.setSliderTransScale(wnd.sldBloodBar, _m_hiHeroInfo.actorLogic.valueMgr.HpRate);
        // The shield overlay is optional on the prefab. When present, it is shown and filled only
        // while the total shield is non-zero.
        if (wnd.sldBlood_shield != null)
        {
            if (_m_hiHeroInfo.actorLogic.BuffMgr.TotalShield == 0)
            {
                ALUGUICommon.setGameObjEnable(wnd.sldBlood_shield, false);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.sldBlood_shield, true);
                ALUGUICommon.setSliderTransScale(wnd.sldBlood_shield, _m_hiHeroInfo.actorLogic.valueMgr.SHieldHpRate);
            }

        }
    }

    /// <summary>
    /// Sets three animator bools for three cases. A hero with no condition and no premise is
    /// buildable, with "enough" depending on CanUnlockHero. A hero with no condition but a premise
    /// is shown as building. A hero with a condition clears all three.
    /// </summary>
    private void _refreshHeroLockState()
    {
        if (_m_hiHeroInfo.condition == null)
        {
            if (_m_hiHeroInfo.premise == null)
            {
                _setBoolEvent("enough", _m_btTeam.CanUnlockHero());
                _setBoolEvent("can_build", true);
                _setBoolEvent("building", false);
            }
            else
            {
                _setBoolEvent("enough", false);
                _setBoolEvent("can_build", false);
                _setBoolEvent("building", true);
            }
        }
        else
        {
            _setBoolEvent("enough", false);
            _setBoolEvent("building", false);
            _setBoolEvent("can_build", false);
        }
    }

    protected void _setItemGray(bool _gray)
    {
        if (_gray)
        {
            for (int iIdx = 0; iIdx < wnd.grayImgList.Count; iIdx++)
            {
                WCGGameCommonInfo.grayImage(wnd.grayImgList[iIdx]);
            }
        }
        else
        {
            for (int iIdx = 0; iIdx < wnd.grayImgList.Count; iIdx++)
            {
                WCGGameCommonInfo.disgrayImage(wnd.grayImgList[iIdx]);
            }
        }
    }



    /// <summary>
    /// 英雄状态
    /// </summary>
    /// <param name="_heroState"></param>
    private void _setAnimState(EWCGHeroState _heroState)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }
        // The animator receives the enum's integer value, so the animator's "state" transitions
        // depend on the EWCGHeroState numbering.
        wnd.anim.SetInteger("state", (int)_heroState);
    }

    /// <summary>
    /// 动画状态，选择状态
    /// </summary>
    /// <param name="_isSelect"></param>
    private void _setBoolEvent(string _name, bool _isSelect)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }
        wnd.anim.SetBool(_name, _isSelect);
        // 这个状态为bool的状态
    }

    private void _setTriggerEvent(string _eventStr)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }
        wnd.anim.SetTrigger(_eventStr);
    }

    /// <summary>
    /// Scales the whole slot; calling with no argument restores the default scale of 1.
    /// </summary>
    public void setScale(float _scale = 1.0f)
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setUIObjScale(wnd, _scale);
    }


    //=================================
    public void refreshTechnologyLv(WCGActorLogic _actor, WCGActorOperation _operation, WCGBattleTeam _team)
    {
        // Only a refresh for this slot's own team and a hero with a condition changes anything.
        // The layer count of the buff with the given ID is passed to the window's completion
        // display, and no display change is made when that buff is absent.
        if (null == wnd)
        {
            return;
        }

        if (_team != _m_btTeam || null == _m_hiHeroInfo || null == _m_hiHeroInfo.condition)
        {
            return;
        }

        BuffObj historyBuff = _m_hiHeroInfo.condition.GetBuffByID(999L);
        if (null != historyBuff)
        {
            wnd.setOperationCompeleteShow(historyBuff.Layers);
        }

    }

    private void _onLongPressSelectButton()
    {
        // Opens the tooltip with the bound hero's actor definition, level and condition.
        _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.showActorTooltip(this._m_hiHeroInfo.actorRef,this._m_hiHeroInfo.level,this._m_hiHeroInfo.condition);
    }
}
