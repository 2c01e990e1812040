/*
 * Builds a column of per-hero status items for one battle team and keeps it in step with that
 * team. The grid creates one item per non-null hero entry, subscribes to the team's actor-list,
 * property and hero-state events, and rebuilds every item's view when they fire. refreshStateInfo
 * is the lighter pass for frequently changing values. Each item shows a portrait, an icon and a
 * skill icon and greys itself by hero state. Only heroes of the player's own camp also get a
 * revive countdown, a skill cooldown, an energy bar and health and shield bars. Percentage values
 * arrive on a 10000 scale.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
/// <summary>
/// 我加入的队伍 英雄状态列
/// </summary>
public class WCGGGUIWndPlayerHeroDataGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoPlayerHeroDataWnd, WCGGGUIMonoPlayerHeroDataGrid, WCGGGUIWndPlayerHeroDataWnd>
{
    // Data member -------------------------
    private List<WCGGGUIWndPlayerHeroDataWnd> _m_lItemList;
    /// <summary>
    /// The team whose events are subscribed. setHeroList and discard use it to unsubscribe, so it
    /// must stay the team that was subscribed.
    /// </summary>
    private WCGBattleTeam _m_tTeam;

    // Const function ----------------------
    public WCGGGUIWndPlayerHeroDataGrid(WCGGGUIMonoPlayerHeroDataGrid _containerMono) : base(_containerMono)
    {
    }
    // member function ---------------------
    protected override WCGGGUIWndPlayerHeroDataWnd _createItemWnd(WCGGGUIMonoPlayerHeroDataWnd _itemMono)
    {
        return new WCGGGUIWndPlayerHeroDataWnd(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        // Only the local list is cleared here; nothing is unsubscribed from the team.
        _m_lItemList.Clear();
    }

    protected override void _onDiscard()
    {
        _m_lItemList.Clear();
        if (_m_tTeam == null)
        {
            return;
        }
        // All three handlers are removed so the team no longer calls into a discarded grid.
        _m_tTeam._m_dActorListChg -= _onRefreshBattleUnit;

        _m_tTeam.propertyChgDelegate -= _onTeamPropertyChg;
        _m_tTeam.heroMgr.onHeroStateChg -= _onHeroStateChange;
    }

    protected override void _onWndInitDone()
    {
        // The list exists only after init; reset, discard and setHeroList all assume it is there.
        _m_lItemList = new List<WCGGGUIWndPlayerHeroDataWnd>();
    }

    /// <summary>
    /// 设置英雄状态列
    /// </summary>
    /// <param name="_team"></param>
    public void setHeroList(WCGBattleTeam _team)
    {
        if (_team == null)
        {
            return;
        }

        // The previous team is unsubscribed first, so switching teams leaves no old handlers
        // behind. Setting the same team twice removes and re-adds the handlers, so each event
        // still causes one refresh.
        if (_m_tTeam != null)
        {
            _m_tTeam._m_dActorListChg -= _onRefreshBattleUnit;

            _m_tTeam.propertyChgDelegate -= _onTeamPropertyChg;
            _m_tTeam.heroMgr.onHeroStateChg -= _onHeroStateChange;
        }

        WCGActorHeroMgr.WCGActorHeroInfo _info = null;
        WCGGGUIWndPlayerHeroDataWnd _itemWnd = null;

        // The local list is emptied before rebuilding, so it holds only this team's items.
        _m_lItemList.Clear();
        clearAll();

        _m_tTeam = _team;

        for (int i = 0; i < _m_tTeam.heroMgr.Count; ++i)
        {
            _info = _m_tTeam.heroMgr[i];
            if (_info == null)
            {
                // Null hero entries get no item, so item order can differ from hero index.
                // Example: heroes [A, null, B] give two items, for A and B.
                continue;
            }
            _itemWnd = addItemWnd();
            _itemWnd.showWnd();
            _itemWnd.setHeroRef(_m_tTeam, _info);
            _m_lItemList.Add(_itemWnd);
        }

        // These three subscriptions mirror the three removals above and in discard; adding a
        // handler means updating all three places.
        _m_tTeam._m_dActorListChg += _onRefreshBattleUnit;

        _m_tTeam.propertyChgDelegate += _onTeamPropertyChg;
        _m_tTeam.heroMgr.onHeroStateChg += _onHeroStateChange;
    }

    /// <summary>
    /// 更新所有item
    /// </summary>
    public void refreshAllItemData()
    {
        // Full refresh: each item re-checks its grey state and then redraws its state info.
        refreshAllItem(_refreshItem);
    }

    protected void _refreshItem(WCGGGUIWndPlayerHeroDataWnd _item)
    {
        if (_item == null)
        {
            return;
        }

        _item.refreshHeroItem();
    }

    protected void _onRefreshBattleUnit(WCGActorLogic _actor, EWCGActorChgType _type)
    {
        // Both actor-list and hero-state changes ignore their arguments and refresh every item.
        refreshAllItemData();
    }

    protected void _onHeroStateChange(EWCGHeroState _preHeroState, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        refreshAllItemData();
    }


    /// <summary>
    /// 只做需要频繁更新 的 数据刷新
    /// </summary>
    public void refreshStateInfo()
    {
        // Lighter than refreshAllItemData, because it skips the grey-state check and only redraws
        // the countdown, bars and skill-ready effect.
        refreshAllItem(_refreshState);
    }

    protected void _refreshState(WCGGGUIWndPlayerHeroDataWnd _item)
    {
        if (_item == null)
        {
            return;
        }
        _item.refreshStateInfo();
    }


    protected void _onTeamPropertyChg(EWCGTeamPropertyType _propertyType, long _value)
    {
        // Only HERO_NUM changes cause a refresh; other team properties are ignored.
        if (_propertyType == EWCGTeamPropertyType.HERO_NUM)
        {
            refreshAllItemData();
        }
    }
}

/// <summary>
///  英雄状态列
/// </summary>
public class WCGGGUIWndPlayerHeroDataWnd : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoPlayerHeroDataWnd>
{
    // Data member---------------------
    private WCGGuiWndTexture _m_wtTexHero;                         // hero头像
    private WCGGuiWndSprite _m_wHeroIcon;                    // 英雄图标

    private WCGGuiWndSprite _m_wtIconSKill;                      // 英雄的普通技能图标（正在CD中为灰的，否则为正常色）

    private WCGActorHeroMgr.WCGActorHeroInfo _m_hiHeroInfo;      // 自己的职业信息
    private WCGActorRefObj _m_sConditionRef;                     // 自己的角色数据
    /// <summary>
    /// Copied from the hero info each time the view is rebuilt, and used to pick that state's
    /// display settings.
    /// </summary>
    private EWCGHeroState _m_eCurShowState;                      // 自己的角色状态

    /// <summary>
    /// Read without a null check in refreshStateInfo, so setHeroRef must run before any state
    /// refresh.
    /// </summary>
    private WCGBattleTeam _m_btTeam;

    public WCGActorHeroMgr.WCGActorHeroInfo HeroInfo
    {
        get
        {
            return _m_hiHeroInfo;
        }
    }

    public WCGActorRefObj ConditionRef
    {
        get { return _m_sConditionRef; }
    }

    // Const function ---------------
    public WCGGGUIWndPlayerHeroDataWnd(WCGGGUIMonoPlayerHeroDataWnd _wnd) : base(_wnd)
    {
    }
    // member function -------------
    protected override void _onDiscard()
    {
        if (_m_wtTexHero != null)
        {
            _m_wtTexHero.discard();
        }
        _m_wtTexHero = null;

        if (null != _m_wHeroIcon)
        {
            _m_wHeroIcon.discard();
        }
        _m_wHeroIcon = null;

        if (_m_wtIconSKill != null)
        {
            _m_wtIconSKill.discard();
        }
        _m_wtIconSKill = null;
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Reset drops textures but keeps the wrappers so the item can be reused; discard releases the
    /// wrappers as well.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wtTexHero != null)
        {
            _m_wtTexHero.discardTexture();
        }

        if (_m_wHeroIcon != null)
        {
            _m_wHeroIcon.discardTexture();
        }

        if (_m_wtIconSKill != null)
        {
            _m_wtIconSKill.discardTexture();
        }
    }

    protected override void _onShowWnd()
    {
    }

    /// <summary>
    /// Wrappers are created only for images the view has; later null checks cover the missing ones.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null != wnd.rImagIcon)
        {
            _m_wtTexHero = new WCGGuiWndTexture(wnd.rImagIcon);
        }

        if (null != wnd.imagHeroIcon)
        {
            _m_wHeroIcon = new WCGGuiWndSprite(wnd.imagHeroIcon);
        }

        if (null != wnd.imgSkill)
        {
            _m_wtIconSKill = new WCGGuiWndSprite(wnd.imgSkill);
        }
    }

    private void _refreshHeroCD()
    {
        if (_m_hiHeroInfo == null)
        {
            return;
        }

        // The countdown shows only while the hero is reviving and has a condition, with one
        // decimal place; for example, 4.56 seconds left shows as "4.6S".
        if (_m_hiHeroInfo.condition != null && _m_hiHeroInfo.heroState == EWCGHeroState.RELIVE_ING )
        {
            ALUGUICommon.setGameObjEnable(wnd.reliveCountDownText);
            ALUGUICommon.setLabelTxt(wnd.reliveCountDownText, string.Format("{0:F1}S", _m_hiHeroInfo.curProcessTimeLeft));
        }
        else
        {
            ALUGUICommon.setGameObjDisable(wnd.reliveCountDownText);
        }
    }

    protected void _setItemGray(bool _gray)
    {
        if (_gray)
        {
            for (int i = 0; i < wnd.grayImgList.Count; ++i)
            {
                WCGGameCommonInfo.grayImage(wnd.grayImgList[i]);
            }
        }
        else
        {
            for (int i = 0; i < wnd.grayImgList.Count; ++i)
            {
                WCGGameCommonInfo.disgrayImage(wnd.grayImgList[i]);
            }
        }
    }

    public void setHeroRef(WCGBattleTeam _team,WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        _m_hiHeroInfo = _heroInfo;
        _m_btTeam = _team;
        // _heroInfo is dereferenced here before any null check, so it must not be null.
        _m_sConditionRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_heroInfo.actorLevel.condition_actor);

        if (_m_wtTexHero != null)
        {
            _m_wtTexHero.setTexture(_m_hiHeroInfo.actorRef.icon);
            _m_wtTexHero.showWnd();
        }

        if (_m_wHeroIcon != null && _m_hiHeroInfo != null && _m_hiHeroInfo.actorRef != null)
        {
            _m_wHeroIcon.showWnd();
            _m_wHeroIcon.setTexture(_m_hiHeroInfo.actorRef.small_icon);
        }
        // Applies the grey state and then the state info straight away, so a newly bound item is
        // drawn at once.
        setHeroUIView();
    }

    /// <summary>
    /// 刷新角色头像和状态
    /// </summary>
    public void refreshHeroItem()
    {
        if (_m_hiHeroInfo == null )
        {
            return;
        }
        setHeroUIView();
    }

    public void setHeroUIView()
    {
        if (null == wnd)
        {
            return;
        }

        _m_eCurShowState = _m_hiHeroInfo.heroState;

        WCGGGUIMonoHeroStateUI _stateInfo = wnd.getStateInfo(_m_eCurShowState);

        // There are three grey cases. With no condition, the item is grey only when there is no
        // live actor. Otherwise, the state's own isGray setting decides. A state with no display
        // entry is shown in colour.
        if (_m_hiHeroInfo.condition == null)
        {
            _setItemGray(_m_hiHeroInfo.actorLogic == null);
        }
        else if (_stateInfo != null)              //角色灰度
        {
            _setItemGray(_stateInfo.isGray);
        }
        else
        {
            _setItemGray(false);
        }

        refreshStateInfo();
    }

    /// <summary>
    /// 刷新主角头像和状态
    /// </summary>
    public void refreshStateInfo()
    {
        if (_m_hiHeroInfo == null)
        {
            return;
        }
        // Only heroes of the player's own camp get the countdown, bars and skill-ready effect;
        // other camps return here and keep whatever was last drawn.
        if (_m_btTeam.campInfo.CampID != _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.CampID)
        {
            return;
        }

        _refreshHeroCD();

        //角色存活相关的状态刷新
        if (_m_hiHeroInfo.condition != null && _m_hiHeroInfo.actorLogic != null)
        {
            _setActiveEnergyProgress();
            _setBloodBarValue();
            // SpPer is on a 10000 scale, so 10000 means full energy and turns on the skill-ready
            // effect.
            if (_m_hiHeroInfo.actorLogic.valueMgr.SpPer >= 10000L)
            {
                ALUGUICommon.setGameObjEnable(wnd.sfx_skillready_go, true);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.sfx_skillready_go, false);
            }
            return;
        }

        //怒气大招特效关闭
        ALUGUICommon.setGameObjEnable(wnd.sfx_skillready_go, false);
    }

    //主动大招CD读条和怒气比例刷新
    private void _setActiveEnergyProgress()
    {
        if (wnd == null)
        {
            return;
        }

        if (_m_hiHeroInfo.actorLogic == null)
        {
            return;
        }

        // Only the currently usable skill is drawn; with none, the cooldown and energy bars keep
        // their last values.
        WCGActorUseSkillInfo _skillInfo = _m_hiHeroInfo.actorLogic.SkillMgr.getCanUseSkillInfo();

        if (_skillInfo == null || _skillInfo.skillObj == null)
        {
            return;
        }

        // 主动技能CD冷却显示
        if (null != wnd.imgCDProgress)
        {
            ALUGUICommon.setSliderScale(wnd.imgCDProgress, _skillInfo.skillObj.getCDProgress());

            if (_m_wtIconSKill != null)
            {
                // The icon is in colour when checkCD passes and grey otherwise.
                if (_skillInfo.skillObj.checkCD())
                {
                    _m_wtIconSKill.disGray();
                }
                else
                {
                    _m_wtIconSKill.gray();
                }
            }
        }

        // 怒气大招CD占比
        if (null != wnd.imgEnergyRate)
        {
            // Converts the 10000 scale to a fill fraction; for example, SpPer 7500 gives 0.75.
            ALUGUICommon.setSliderScale(wnd.imgEnergyRate, _m_hiHeroInfo.actorLogic.valueMgr.SpPer / 10000f);
        }
    }

    //角色血条显示和隐藏 显示血条
    private void _setBloodBarValue()
    {
        if (wnd == null)
        {
            return;
        }

        if (_m_hiHeroInfo == null || _m_hiHeroInfo.actorLogic == null)
        {
            return;
        }

        // 满血时隐藏
        if (_m_hiHeroInfo.actorLogic.BuffMgr.TotalShield == 0 && _m_hiHeroInfo.actorLogic.valueMgr.HP >= _m_hiHeroInfo.actorLogic.valueMgr.MaxHP && _m_hiHeroInfo.actorLogic.valueMgr.SP >= _m_hiHeroInfo.actorLogic.valueMgr.MaxSP)
        {
            // Hidden only with no shield and both HP and SP at or above their maximums; any
            // missing HP or SP, or any shield, shows the bar.
            ALUGUICommon.setUIObjScale(wnd.rectBloodBar, 0f);
        }
        else
        {
            ALUGUICommon.setUIObjScale(wnd.rectBloodBar, 1f);
        }

        // The HP fill is updated even while the bar is hidden, so it is already current when the
        // bar reappears.
        ALUGUICommon.setSliderTransScale(wnd.sldBloodBar, _m_hiHeroInfo.actorLogic.valueMgr.HpRate);

        // 盾判定
        if (wnd.sldBlood_shield != null)
        {
            // The shield bar is shown only for a nonzero total shield, and is then filled by the
            // shield rate.
            if (_m_hiHeroInfo.actorLogic.BuffMgr.TotalShield == 0)
            {
                ALUGUICommon.setGameObjEnable(wnd.sldBlood_shield, false);
            }
            else
            {
                ALUGUICommon.setGameObjEnable(wnd.sldBlood_shield, true);
                // 盾显示逻辑，外部判定使用原始HP计算
                ALUGUICommon.setSliderTransScale(wnd.sldBlood_shield, _m_hiHeroInfo.actorLogic.valueMgr.SHieldHpRate);
            }
        }
    }
}
