/*
 * Builds the replay screen's team panel, its team skill list, and the top bar with per-camp score
 * and kill views. The team item creates up to five child views from whichever mono references
 * exist. It forwards show, reset, discard, tick and team assignment to each child that is not
 * null. Delegate subscriptions follow the assigned team, while global WinMsg operation messages
 * are registered on show and unregistered on hide. The skill grid tracks the team's skill manager
 * and soul resource. The singleton top bar binds two camp views to the replay manager's left and
 * right camps and draws the elapsed battle time.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 战报用，队伍信息封装
/// </summary>
public class WCGGGUIWndReplayTeamItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoReplayTeamItem>
{
    /// <summary>
    /// Child views. Each stays null when its mono reference is missing at init, so every use below
    /// is null-guarded.
    /// </summary>
    private WCGGGUIWndReplayActorGrid _m_wActorGrid;
    private WCGGGUIWndReplayHeroGrid _m_wHeroGrid;
    private WCGGGUIWndOpponentResItem _m_wOpponentRes;
    private WCGGGUIWndReplayOperationGrid _m_wOperationGrid;
    private WCGGGUIWndReplayTeamSkillGrid _m_wSkillSubWnd;
    /// <summary>
    /// Team currently shown. Its actor-list, property and hero-state delegates are subscribed in
    /// setReplayTeam and removed on hide or when another team is set.
    /// </summary>
    private WCGBattleTeam _m_btTeam;
    public WCGGGUIWndReplayTeamItem(WCGGGUIMonoReplayTeamItem _wnd) : base(_wnd)
    {
	 }
    /// <summary>
    /// Shows the child views and registers the three global operation messages. _onHideWnd
    /// unregisters the same three, so show and hide are expected to alternate.
    /// </summary>
    protected override void _onShowWnd()
    {
        if (_m_wActorGrid != null)
            _m_wActorGrid.showWnd();
        if (_m_wHeroGrid != null)
            _m_wHeroGrid.showWnd();
        if (_m_wOpponentRes != null)
            _m_wOpponentRes.showWnd();
        if (_m_wOperationGrid != null)
            _m_wOperationGrid.showWnd();
        WinMsg.RegisterMsg(WinMsgType.ON_ACTOR_OPERATION_COMPLETE, _onActorOperationComplete);
        WinMsg.RegisterMsg(WinMsgType.ON_OPERATION_STATE_CHG, _onOperationStateChanged);
        WinMsg.RegisterMsg(WinMsgType.ON_ACTOR_OPERATION_CANCEL, _onActorOperationCancel);
    }

    /// <summary>
    /// Detaches from the team's delegates but keeps _m_btTeam. A later setReplayTeam can then still
    /// remove the handlers before rebinding; removing an absent handler from a C# delegate does
    /// nothing.
    /// </summary>
    protected override void _onHideWnd()
    {
        if (_m_btTeam != null)
        {
            _m_btTeam._m_dActorListChg -= _onRefreshBattleUnit;
            _m_btTeam.propertyChgDelegate -= _onTeamPropertyChg;
            _m_btTeam.heroMgr.onHeroStateChg -= _onHeroStateChange;
        }
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTOR_OPERATION_COMPLETE, _onActorOperationComplete);
        WinMsg.UnregisterMsg(WinMsgType.ON_OPERATION_STATE_CHG, _onOperationStateChanged);
        WinMsg.UnregisterMsg(WinMsgType.ON_ACTOR_OPERATION_CANCEL, _onActorOperationCancel);
    }

    protected override void _onReset()
    {
        if (_m_wActorGrid != null)
            _m_wActorGrid.resetWnd();
        if (_m_wHeroGrid != null)
            _m_wHeroGrid.resetWnd();
        if (_m_wOpponentRes != null)
            _m_wOpponentRes.resetWnd();
        if (_m_wOperationGrid != null)
            _m_wOperationGrid.resetWnd();
        if (_m_wSkillSubWnd != null)
            _m_wSkillSubWnd.resetWnd();
    }

    /// <summary>
    /// Discards each child and nulls its field, so later calls through the null guards do nothing.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wActorGrid != null)
            _m_wActorGrid.discard();
        _m_wActorGrid = null;
        if (_m_wHeroGrid != null)
            _m_wHeroGrid.discard();
        _m_wHeroGrid = null;
        if (_m_wOpponentRes != null)
            _m_wOpponentRes.discard();
        _m_wOpponentRes = null;
        if (_m_wOperationGrid != null)
            _m_wOperationGrid.discard();
        _m_wOperationGrid = null;
        if (_m_wSkillSubWnd != null)
            _m_wSkillSubWnd.discard();
        _m_wSkillSubWnd = null;
    }

    /// <summary>
    /// If wnd is null, returns early and all children stay null. Otherwise it creates only the
    /// children whose mono references are present.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;
        if (wnd.monoActorGrid != null)
            _m_wActorGrid = new WCGGGUIWndReplayActorGrid(wnd.monoActorGrid);
        if (wnd.monoHeroGrid != null)
            _m_wHeroGrid = new WCGGGUIWndReplayHeroGrid(wnd.monoHeroGrid);
        if (wnd.monoOpponentResItem != null)
            _m_wOpponentRes = new WCGGGUIWndOpponentResItem(wnd.monoOpponentResItem);
        if (wnd.monoOperationGrid != null)
            _m_wOperationGrid = new WCGGGUIWndReplayOperationGrid(wnd.monoOperationGrid);
        if (wnd.monoSkillGrid != null)
            _m_wSkillSubWnd = new WCGGGUIWndReplayTeamSkillGrid(wnd.monoSkillGrid);
    }

    /// <summary>
    /// tick刷新档位时间
    /// </summary>
    public void refreshOnTick()
    {
        // Per-tick work is limited to the skill and hero grids' progress. The actor,
        // opponent-resource and operation grids change only on events or setReplayTeam.
        if (_m_wSkillSubWnd != null)
            _m_wSkillSubWnd.refreshSkillProgress();
        if (_m_wHeroGrid != null)
            _m_wHeroGrid.refreshHeroProgress();
    }

    /// <summary>
    /// 设定用
    /// </summary>
    public void setReplayTeam(WCGBattleTeam _battleTeam)
    {
        // A null team is ignored, and the current team and its subscriptions stay unchanged.
        if (_battleTeam == null)
            return;

        // Removing the handlers before replacing the reference stops the previous team from
        // calling into this view. Setting the same team again removes and then re-adds them, so
        // handlers are not doubled.
        if (_m_btTeam != null)
        {
            _m_btTeam._m_dActorListChg -= _onRefreshBattleUnit;
            _m_btTeam.propertyChgDelegate -= _onTeamPropertyChg;
            _m_btTeam.heroMgr.onHeroStateChg -= _onHeroStateChange;
        }

        _m_btTeam = _battleTeam;
        _m_btTeam._m_dActorListChg += _onRefreshBattleUnit;
        _m_btTeam.propertyChgDelegate += _onTeamPropertyChg;
        _m_btTeam.heroMgr.onHeroStateChg += _onHeroStateChange;
        // Each child receives the new team and rebuilds its own contents from it.
        if (_m_wActorGrid != null)
            _m_wActorGrid.initActorData(_battleTeam);
        if (_m_wHeroGrid != null)
            _m_wHeroGrid.initHeroList(_battleTeam);
        if (_m_wOpponentRes != null)
            _m_wOpponentRes.setOpponentRes(_battleTeam);
        if (_m_wOperationGrid != null)
            _m_wOperationGrid.refreshOperation(_battleTeam);
        if (_m_wSkillSubWnd != null)
            _m_wSkillSubWnd.initData(_battleTeam);
    }
    /// <summary>
    /// 删除指定英雄的队伍任务
    /// </summary>
    public void removeOperation(WCGActorLogic _logic)
    {
        // Forwarded to the operation grid. Nothing happens if the actor is null or the grid was
        // not created.
        if (_logic != null && _m_wOperationGrid != null)
            _m_wOperationGrid.removeOperationItem(_logic);
    }

    #region  委托

    /// <summary>
    /// 本队有actor添加移除时的刷新
    /// </summary>
    protected void _onRefreshBattleUnit(WCGActorLogic _actor, EWCGActorChgType _type)
    {
        // A hero change only rebuilds the hero list. Other changes update the actor grid with the
        // change type and still rebuild the hero list. If the hero grid is missing, a hero change
        // falls to the else branch and reaches the actor grid.
        if (_actor.ActorRef.actor_type == EWCGActorType.HERO && _m_wHeroGrid != null)
        {
            if (_m_wHeroGrid != null)
                _m_wHeroGrid.refreshHeroList();
        }
        else
        {
            if (_m_wActorGrid != null)
                _m_wActorGrid.onRefreshActorList(_actor, _type);
            if (_m_wHeroGrid != null)
                _m_wHeroGrid.refreshHeroList();
        }
        // When an actor that has an operation is removed from the team, its entry leaves the
        // operation grid, whichever branch ran above.
        if (_type == EWCGActorChgType.REMOVE &&
            _actor != null && _actor.OperationInfo != null && _m_wOperationGrid != null)
            _m_wOperationGrid.removeOperationItem(_actor);
    }

    /// <summary>
    /// 委托监听，队伍属性变化
    /// </summary>
    protected void _onTeamPropertyChg(EWCGTeamPropertyType _propertyType, long _value)
    {
        // Only hero-count changes matter here. The value argument is not read; the list is rebuilt
        // from the team.
        if (_propertyType == EWCGTeamPropertyType.HERO_NUM && _m_wHeroGrid != null)
            _m_wHeroGrid.refreshHeroList();
    }

    /// <summary>
    /// 委托监听，英雄状态变化
    /// </summary>
    protected void _onHeroStateChange(EWCGHeroState _preHeroState, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo)
    {
        // Any hero state change rebuilds the whole hero list. Neither the previous state nor the
        // hero info is inspected.
        if (_m_wHeroGrid != null)
            _m_wHeroGrid.refreshHeroList();
    }

    /// <summary>
    /// operation任务完成卸载时
    /// </summary>
    private void _onActorOperationComplete(params object[] _objs)
    {
        // Arguments are positional: actor, operation, team. The messages are global, so the team's
        // group id is compared with the shown team's to ignore other teams.
        WCGActorLogic _selfActor = _objs[0] as WCGActorLogic;
        WCGActorOperation _operation = _objs[1] as WCGActorOperation;
        WCGBattleTeam _team = _objs[2] as WCGBattleTeam;

        if (_team.GroupObj.id != _m_btTeam.GroupObj.id)
            return;
        // Rebuilds the operation list, then lets the hero and actor grids update technology level
        // from the finished operation.
        if (_m_wOperationGrid != null)
            _m_wOperationGrid.refreshOperation(_team);
        //科技进度显示
        if (_m_wHeroGrid != null)
            _m_wHeroGrid.refreshTechnologyLv(_selfActor, _operation, _team);
        if (_m_wActorGrid != null)
            _m_wActorGrid.refreshTechnologyLv(_selfActor, _operation, _team);
    }

    /// <summary>
    /// 指定team中自定义任务状态切换时刷新
    /// </summary>
    private void _onOperationStateChanged(params object[] _objs)
    {
        // In this message the team comes first, unlike the completion message. Only NORMAL
        // operations with all three arguments present cause a refresh.
        WCGBattleTeam _team = _objs[0] as WCGBattleTeam;
        WCGActorLogic _actor = _objs[1] as WCGActorLogic;
        WCGActorOperation _operation = _objs[2] as WCGActorOperation;
        if (_team == null || _actor == null || _operation == null || _operation.operation_type != EWCGOperationType.NORMAL)
            return;
        // Same group-id filter as the other handlers. It reads _m_btTeam, which setReplayTeam
        // assigns.
        if (_team.GroupObj.id != _m_btTeam.GroupObj.id)
            return;
        if (_m_wOperationGrid != null)
            _m_wOperationGrid.refreshOperation(_team);
    }

    /// <summary>
    /// operation任务取消时
    /// </summary>
    private void _onActorOperationCancel(params object[] _objs)
    {
        // Only the third argument, the team, is read. The refresh rebuilds the whole operation
        // list for that team.
        WCGBattleTeam _team = _objs[2] as WCGBattleTeam;
        if (_team.GroupObj.id != _m_btTeam.GroupObj.id)
            return;
        if (_m_wOperationGrid != null)
            _m_wOperationGrid.refreshOperation(_team);
    }
    #endregion  
}
/// <summary>
/// 战报用，技能列表
/// </summary>
public class WCGGGUIWndReplayTeamSkillGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoTeamSkillGridItem, WCGGGUIMonoTeamSkillGrid,
WCGGGUIWndTeamSkillGridItem>
{
    /// <summary>
    /// Team whose skill and resource delegates this grid listens to. It is cleared on discard.
    /// </summary>
    private WCGBattleTeam _m_btBattleTeam;
    /// <summary>
    /// Items created for skills, kept beside the container's own items so a skill's item can be
    /// found or removed.
    /// </summary>
    private List<WCGGGUIWndTeamSkillGridItem> _m_lItemList;
    /// <summary>
    /// Scratch reference reused by the loops below.
    /// </summary>
    private WCGGGUIWndTeamSkillGridItem _m_tTmpItem;

    public WCGGGUIWndReplayTeamSkillGrid(WCGGGUIMonoTeamSkillGrid _gridMono)
      : base(_gridMono)
    {

    }
    protected override WCGGGUIWndTeamSkillGridItem _createItemWnd(WCGGGUIMonoTeamSkillGridItem _itemMono)
    {
        return new WCGGGUIWndTeamSkillGridItem(_itemMono);
    }

    /// <summary>
    /// Removes the handlers from the team before dropping the reference.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_btBattleTeam != null)
        {
            _m_btBattleTeam.ResourceMgr.onResourceCountChg -= _onResourceCountChange;
            _m_btBattleTeam.SkillMgr.AddTeamSkill -= _addTeamSkill;
            _m_btBattleTeam.SkillMgr.RemoveTeamSkill -= _removeTeamSkill;
        }
        _m_btBattleTeam = null;
    }

    protected override void _onHideWnd()
    {

    }

    /// <summary>
    /// Removes the handlers but keeps the team reference. initData removes them again before
    /// rebinding, which does nothing for absent handlers.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_btBattleTeam != null)
        {
            _m_btBattleTeam.ResourceMgr.onResourceCountChg -= _onResourceCountChange;
            _m_btBattleTeam.SkillMgr.AddTeamSkill -= _addTeamSkill;
            _m_btBattleTeam.SkillMgr.RemoveTeamSkill -= _removeTeamSkill;
        }
    }

    protected override void _onShowWnd()
    {

    }

    /// <summary>
    /// Starts the soul label at 0 and creates the tracked list. If wnd is null, the list stays
    /// null.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd == null)
            return;
        setSoulRes(0);
        _m_lItemList = new List<WCGGGUIWndTeamSkillGridItem>();
    }

    #region 回调

    /// <summary>
    /// 资源数值
    /// </summary>
    private void _onResourceCountChange(EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue)
    {
        // Soul is held in hundredths and shown in whole units, e.g. a current value of 2550 shows
        // as 25 by integer division. The "change" trigger then plays the label animation. Other
        // resource types are ignored.
        if (_type == EWCGResouceType.SOUL)
        {
            setSoulRes(_curValue / 100);
            _setTriggerEvent("change");
        }
    }
    #endregion
    /// <summary>
    /// 设置资源数值
    /// </summary>
    public void setSoulRes(long _curSoul)
    {
        // The long is cast to int for the label text.
        if (wnd != null)
            ALUGUICommon.setLabelTxt(wnd.soulResCount, (int)_curSoul);
    }

    /// <summary>
    /// 触发事件控制动画
    /// </summary>
    /// <param name="_eventStr"></param>
    private void _setTriggerEvent(string _eventStr)
    {
        // Does nothing when the window or its animator is absent.
        if (null == wnd || wnd.soulResAnim == null)
            return;
        wnd.soulResAnim.SetTrigger(_eventStr);
    }

    private void _refreshItem(WCGGGUIWndTeamSkillGridItem _item)
    {
        _item.refreshProgress();
    }
    /// <summary>
    /// 刷新技能进度
    /// </summary>
    public void refreshSkillProgress()
    {
        // Walks the container's items through refreshAllItem, then the tracked list, calling
        // refreshProgress on each.
        if (wnd == null)
            return;
        this.refreshAllItem(_refreshItem);
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            _m_tTmpItem = _m_lItemList[i];
            if (_m_tTmpItem == null)
                continue;
            _m_tTmpItem.refreshProgress();
        }
    }

    /// <summary>
    /// 初始化技能列表
    /// </summary>
    public void initData(WCGBattleTeam _battleTeam)
    {
        // Rebinding order: remove the old team's handlers, clear all container items and the
        // tracked list, then subscribe the new team and rebuild. A null team leaves the grid empty
        // and unsubscribed.
        if (_m_btBattleTeam != null)
        {
            _m_btBattleTeam.SkillMgr.AddTeamSkill -= _addTeamSkill;
            _m_btBattleTeam.SkillMgr.RemoveTeamSkill -= _removeTeamSkill;
            _m_btBattleTeam.ResourceMgr.onResourceCountChg -= _onResourceCountChange;
        }
        _m_btBattleTeam = _battleTeam;
        this.clearAll();
        if (_m_lItemList != null)
            _m_lItemList.Clear();

        if (_m_btBattleTeam == null)
            return;
        _m_btBattleTeam.SkillMgr.AddTeamSkill += _addTeamSkill;
        _m_btBattleTeam.SkillMgr.RemoveTeamSkill += _removeTeamSkill;
        _m_btBattleTeam.ResourceMgr.onResourceCountChg += _onResourceCountChange;
        TeamSkillObj _teamSkillObj = null;
        // Null entries and skills with use_num of 0 or less get no item. For example, three skills
        // where one has use_num 0 yield two items.
        for (int i = 0; i < _m_btBattleTeam.SkillMgr.Count; ++i)
        {
            _teamSkillObj = _m_btBattleTeam.SkillMgr[i];
            if (_teamSkillObj == null || _teamSkillObj.SkillRef.use_num <= 0)
                continue;
            WCGGGUIWndTeamSkillGridItem _item = this.addItemWnd();
            if (_item == null)
                continue;
            _item.setSkillObj(_teamSkillObj);
            _m_lItemList.Add(_item);
        }
        // The initial soul value is taken from the resource manager, in whole units like later updates.
        setSoulRes(_m_btBattleTeam.ResourceMgr.GetValue(EWCGResouceType.SOUL) / 100);
    }
    /// <summary>
    /// 添加技能
    /// </summary>
    private void _addTeamSkill(TeamSkillObj _teamSkillObj)
    {
        // Skills added later get an item without the use_num check that initData applies.
        if (_teamSkillObj == null)
            return;
        WCGGGUIWndTeamSkillGridItem _item = this.addItemWnd();
        if (_item == null)
            return;
        _item.setSkillObj(_teamSkillObj);
        _m_lItemList.Add(_item);
    }
    /// <summary>
    /// 删除技能
    /// </summary>
    private void _removeTeamSkill(TeamSkillObj _teamSkillObj)
    {
        // Items are matched by SkillRef id rather than by object; a matching item is discarded and
        // removed from the tracked list.
        if (_teamSkillObj == null || _m_lItemList == null || _teamSkillObj.SkillRef == null)
            return;
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            _m_tTmpItem = _m_lItemList[i];
            if (_m_tTmpItem == null || _m_tTmpItem.SkillObj == null || _m_tTmpItem.SkillObj.SkillRef == null)
                continue;
            if (_m_lItemList[i].SkillObj.SkillRef.id == _teamSkillObj.SkillRef.id)
            {
                _m_lItemList[i].discard();
                _m_lItemList.Remove(_m_lItemList[i]);
            }
        }
    }

    /// <summary>
    /// 获取指定技能的cellitem
    /// </summary>
    public WCGGGUIWndTeamSkillGridItem getTeamSKillWnd(TeamSkillObj _teamSkillObj)
    {
        // Compares the skill object by reference and returns the first item bound to that exact
        // object, or null.
        if (_teamSkillObj == null)
            return null;
        for (int i = 0; i < _m_lItemList.Count; i++)
        {
            _m_tTmpItem = _m_lItemList[i];
            if (_m_tTmpItem == null)
                continue;
            if (_m_tTmpItem.SkillObj == _teamSkillObj)
                return _m_tTmpItem;
        }
        return null;
    }
}
/// <summary>
///战报的topbar
/// </summary> 
public class WCGGGUIWndReplayTopBar : _AWCGGGUIBasicWnd<WCGGGUIMonoReplayTopBar>
{
    /// <summary>
    /// Views for the left and right camps, created only when the matching mono reference exists.
    /// </summary>
    private WCGGGUIWndReplayTopBarPlayerWnd _m_wLeftCam;
    private WCGGGUIWndReplayTopBarPlayerWnd _m_wRightCam;
    /// <summary>
    /// Last whole second written to the timer label, so the label is rewritten only when the second
    /// changes. The initial -1 forces the first write.
    /// </summary>
    private int _m_iLastShowTimeS = -1;

    protected WCGGGUIWndReplayTopBar() : base(EALUIWndLayer.NORMAL)
	 {
	 }
	
	 /// <summary>
	 /// Returns the shared instance, creating it if the static field is null.
	 /// </summary>
	 public static WCGGGUIWndReplayTopBar instance {
	 	get{
        if (_g_instance == null)
        {
            _g_instance = new WCGGGUIWndReplayTopBar();
        }
	 		return _g_instance;
	 	}
	 }
    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoReplayTopBar.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoReplayTopBar.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        // Assets for this window are loaded through the game resource core.
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// Each camp view is shown, then bound to the replay manager's current left or right camp.
    /// </summary>
    protected override void _onShowWnd()
    {
        if (_m_wLeftCam != null)
        {
            _m_wLeftCam.showWnd();
            _m_wLeftCam.setTeamInfo(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.leftCamp);
        }
        if (_m_wRightCam != null)
        {
            _m_wRightCam.showWnd();
            _m_wRightCam.setTeamInfo(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.rightCamp);
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wLeftCam != null)
            _m_wLeftCam.resetWnd();
        if (_m_wRightCam != null)
            _m_wRightCam.resetWnd();
    }

    /// <summary>
    /// Discards both camp views, nulls them and sets the timer cache to 0.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wLeftCam != null)
            _m_wLeftCam.discard();
        _m_wLeftCam = null;
        if (_m_wRightCam != null)
            _m_wRightCam.discard();
        _m_wRightCam = null;
        _m_iLastShowTimeS = 0;
    }

    /// <summary>
    /// Only the left (self) player's head button is wired to open the menu.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd == null)
            return;
        if (wnd.selfPlayerDate != null)
            _m_wLeftCam = new WCGGGUIWndReplayTopBarPlayerWnd(wnd.selfPlayerDate);
        if (wnd.enemyPlayerDate != null)
            _m_wRightCam = new WCGGGUIWndReplayTopBarPlayerWnd(wnd.enemyPlayerDate);
        if (wnd.selfPlayerDate != null)
            ALUGUICommon.combineBtnClick(wnd.selfPlayerDate.headBtn, showMenuPanel);
    }

    /// <summary>
    /// Rebinds both camp views to the replay manager's current camps, which moves their score
    /// subscriptions.
    /// </summary>
    public void refreshWnd()
    {
        if (_m_wLeftCam != null)
            _m_wLeftCam.setTeamInfo(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.leftCamp);
        if (_m_wRightCam != null)
            _m_wRightCam.setTeamInfo(WCGSingleton<WCGGGUIBattleReplayOpMgr>.instance.rightCamp);
    }

    /// <summary>
    /// Recomputes each camp's score at once, without the score animation; combineScoreChg does the
    /// same.
    /// </summary>
    public void resetScore()
    {
        if (_m_wLeftCam != null)
            _m_wLeftCam.setScore();
        if (_m_wRightCam != null)
            _m_wRightCam.setScore();
    }
    /// <summary>
    /// In a battle that is not networked, the battle manager is paused before the menu scene opens;
    /// networked battles keep running.
    /// </summary>
    public void showMenuPanel(GameObject _go)
    {
        if (_AWCGGStageBattle.instance != null)
        {
            if (!_AWCGGStageBattle.instance.IsNetwork)//非联机
            {
                if (_AWCGGStageBattle.instance.BattleMgr != null)
                    _AWCGGStageBattle.instance.BattleMgr.Pause();
            }
        }
        WCGGGUIAddSceneBattleMenu.instance.enterScene();
    }

    /// <summary>
    /// 刷新计时
    /// </summary>
    public void RemainingTimeChgAndRefreshKillNum()
    {
        // battleProcessTime is in milliseconds. Whole seconds are split into minutes and seconds,
        // e.g. 125400 ms gives 125 s and "02:05". Kill totals are checked on every call, but the
        // camp views redraw only when a total changes.
        int _battleProcessTimeS;
        if (wnd != null)
        {
            _battleProcessTimeS = (int)(_AWCGGStageBattle.instance.BattleMgr.battleProcessTime / 1000);
            if (_m_iLastShowTimeS != _battleProcessTimeS)
            {
                ALUGUICommon.setLabelTxt(wnd.remainingTime,
                       string.Format("{0:D2}:{1:D2}", _battleProcessTimeS / 60, _battleProcessTimeS % 60));
                _m_iLastShowTimeS = _battleProcessTimeS;
            }
            if (_m_wLeftCam != null)
                _m_wLeftCam.RefreshKillNumChg();
            if (_m_wRightCam != null)
                _m_wRightCam.RefreshKillNumChg();
        }
    }

    public void combineScoreChg()
    {
        if (_m_wLeftCam != null)
            _m_wLeftCam.setScore();
        if (_m_wRightCam != null)
            _m_wRightCam.setScore();
    }

    /// <summary>
    /// 单例.
    /// </summary>
    private static WCGGGUIWndReplayTopBar _g_instance = new WCGGGUIWndReplayTopBar();
}

/// <summary>
/// 战报用，小队信息
/// </summary>
class WCGGGUIWndReplayTopBarPlayerWnd :
		_AWCCGGGUIBasicSubWnd<WCGGGUIMonoTopBarCampObjDate>
{
    /// <summary>
    /// Camp whose group_list names the teams summed for score and kills.
    /// </summary>
    private WCGCampObj _m_cCampObj;
    /// <summary>
    /// Last kill total written to the label, used so the label is updated only on change.
    /// </summary>
    private long _m_lCurKillNum = 0;
    public WCGGGUIWndReplayTopBarPlayerWnd(WCGGGUIMonoTopBarCampObjDate _wnd) : base(_wnd)
	{
	}

    protected override void _onDiscard()
    {
    }

    protected override void _onHideWnd()
    {
    }

    /// <summary>
    /// Removes the score handler from each team of the bound camp but keeps the camp.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_cCampObj != null)
        {
            WCGBattleTeam _battleTeam = null;
            for (int i = 0; i < _m_cCampObj.group_list.Count; i++)
            {
                _battleTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_m_cCampObj.group_list[i]);
                if (_battleTeam == null)
                    continue;
                _battleTeam.ResourceMgr.onResourceCountChg -= onScoreChg;
            }
        }
    }

    protected override void _onShowWnd()
    {
        _onScoreChg();
    }

    /// <summary>
    /// Sums SCORE across the camp's teams, converting each to int and skipping teams GetTeam cannot
    /// find. For example, teams at 120 and 80 show 200. With no window, camp or group list, the
    /// label shows 0.
    /// </summary>
    private void _onScoreChg()
    {
        int _totalScore = 0;
        if (wnd == null || _m_cCampObj == null || _m_cCampObj.group_list == null)
        {
            if (null != wnd)
                ALUGUICommon.setLabelTxt(wnd.ScoreText, _totalScore);
            return;
        }
        WCGBattleTeam _battleTeam = null;
        for (int i = 0; i < _m_cCampObj.group_list.Count; i++)
        {
            _battleTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_m_cCampObj.group_list[i]);
            if (_battleTeam == null)
                continue;
            _totalScore += Convert.ToInt32(_battleTeam.GetValue(EWCGTeamValueType.SCORE));
        }
        ALUGUICommon.setLabelTxt(wnd.ScoreText, _totalScore);
    }

    /// <summary>
    /// 杀敌数统计
    /// </summary>
    public void RefreshKillNumChg()
    {
        // Sums KILL_ALL over the camp's teams as a long and compares it with the cached total
        // before writing.
        if (wnd == null || _m_cCampObj == null || _m_cCampObj.group_list == null)
            return;
        long _totalKillNum = 0;
        WCGBattleTeam _battleTeam = null;
        for (int i = 0; i < _m_cCampObj.group_list.Count; i++)
        {
            _battleTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_m_cCampObj.group_list[i]);
            if (_battleTeam == null)
                continue;
            _totalKillNum += _battleTeam.GetValue(EWCGTeamValueType.KILL_ALL);
        }
        if (_totalKillNum != _m_lCurKillNum)
        {
            _m_lCurKillNum = _totalKillNum;
            ALUGUICommon.setLabelTxt(wnd.campKillNum, _totalKillNum);
        }
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
            return;
        // Both labels start at 0, matching the kill cache reset below.
        ALUGUICommon.setLabelTxt(wnd.ScoreText, 0);
        ALUGUICommon.setLabelTxt(wnd.campKillNum, 0);
        _m_lCurKillNum = 0;
    }

    public void setTeamInfo(WCGCampObj _CampObj)
    {
        // A null camp is ignored, keeping the current binding.
        if (_CampObj == null)
            return;
        WCGBattleTeam _battleTeam = null;
        // Handlers leave the old camp's teams before joining the new camp's teams, so binding the
        // same camp twice does not add the handler twice.
        if (_m_cCampObj != null && _m_cCampObj.group_list != null)//释放上一次的阵营
        {
            for (int i = 0; i < _m_cCampObj.group_list.Count; i++)
            {
                _battleTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_m_cCampObj.group_list[i]);
                if (_battleTeam == null)
                    continue;
                _battleTeam.ResourceMgr.onResourceCountChg -= onScoreChg;
            }
        }
        _m_cCampObj = _CampObj;
        if (_m_cCampObj != null && _m_cCampObj.group_list != null)//阵营
        {
            for (int i = 0; i < _m_cCampObj.group_list.Count; i++)
            {
                _battleTeam = _AWCGGStageBattle.instance.BattleMgr.GetTeam(_m_cCampObj.group_list[i]);
                if (_battleTeam == null)
                    continue;
                _battleTeam.ResourceMgr.onResourceCountChg += onScoreChg;
            }
        }
    }

    /// <summary>
    /// 资源数值
    /// </summary>
    public void onScoreChg(EWCGResouceType _resType, EWCGResourceTipType _tipType, long _curValue, long _chgValue)
    {
        // Reacts only to SCORE changes. The total is recomputed after the animation delay rather
        // than at once.
        if (wnd == null || _resType != EWCGResouceType.SCORE)
            return;
        _playScoreChgAnim(_onScoreChg);
    }

    public void setScore()
    {
		_onScoreChg();
    }

    private void _playScoreChgAnim(Action _onAnimDown)
    {
        // Fires the "change" trigger and schedules the callback after AnimDisableTime. When the
        // window or animator is missing, nothing is scheduled and the callback does not run.
        if (null == wnd || wnd.scoreAnim == null)
            return;
        wnd.scoreAnim.SetTrigger("change");
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_onAnimDown), wnd.AnimDisableTime);
    }
}
