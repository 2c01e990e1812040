/*
 * Builds and maintains the player's list of recommended operations for one battle and feeds the
 * eligible ones to the recommendation bar. init collects candidates from the player's units,
 * heroes and race city building, sorts them once, and subscribes to actor and resource changes.
 * Those events, and operation completion, only raise a dirty flag. checkRecList then rebuilds the
 * shown list from the sorted candidates when the flag is set. The start, cancel and complete
 * callbacks update the per-item state that this filter reads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗中推荐的活动manager，包括生产，升级，魔法发动等
/// </summary>
public class WCGBattleTeamRecOpMgr
{
    /// <summary>
    /// Created in the static initializer, so the constructor, and its message registration, runs
    /// before the first access; the getter's null check only matters if the field is cleared.
    /// </summary>
    private static WCGBattleTeamRecOpMgr _g_instance = new WCGBattleTeamRecOpMgr();

    public static WCGBattleTeamRecOpMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGBattleTeamRecOpMgr();
            }
            return _g_instance;
        }
    }
    //保存的推荐操作列表集合
    private WCGBattleTeam _m_btBattleTeam;//保存的队伍类
    /// <summary>
    /// Holds every candidate in sorted order and can contain null entries, since addNewRecOpInfo
    /// returns null for unhandled operation types.
    /// </summary>
    private List<Actor3DRecOpInfo> _m_lRecOpList = new List<Actor3DRecOpInfo>();
    /// <summary>
    /// The filtered subset last rebuilt by checkRecList and passed to the bar.
    /// </summary>
    private List<Actor3DRecOpInfo> _m_lCanRecOplist = new List<Actor3DRecOpInfo>();
    /// <summary>
    /// Stays 0 until init reaches the general table, and checkRecList adds nothing while it is 0.
    /// </summary>
    private int _m_iMaxRecOpNum; //可操作的最大数目

    //声明一个_m_dTempInfo提高程序性能
    private Actor3DRecOpInfo _m_dTempInfo;
    
	/// <summary>
	/// Starts false, so checkRecList does nothing until the first resource, actor or completion
	/// event.
	/// </summary>
	private bool _m_bNeedCheckList;//专门用于处理list的检查

    public WCGBattleTeamRecOpMgr()
    {
		_m_bNeedCheckList = false;
        // The handler stays registered for the singleton's lifetime and reads the team, actor and
        // operation from the first three message arguments.
        WinMsg.RegisterMsg(WinMsgType.ON_OPERATION_STATE_CHG, _recOpStateChg);
    }

    public WCGBattleTeam Team
    {
        get { return _m_btBattleTeam; }
    }

    public void init()
    {
        // Must run after the stage's BattleMgr has its SelfTeam; with no team or player it returns
        // early, leaving the lists empty.
        _m_btBattleTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (_m_btBattleTeam == null || _m_btBattleTeam.Player == null)
        {
            return;
        }

        //检查推荐活动的前提条件是否满足
        List<WCGLinkActor> units = new List<WCGLinkActor>(_m_btBattleTeam.Player.actorIds);
        units.AddRange(_m_btBattleTeam.Player.heroIds);
        for (int i = 0; i < units.Count; i++)
        {
            if (units[i] == null || units[i].Id == 0)
            {
                continue;
            }

            //获取对应的actorRef
            WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(units[i].Id);
            _findRecOperation(actorRef, units[i].level);
        }

        //处理种族表中的建筑
        WCGRaceRefObj raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_m_btBattleTeam.Player.raceId);
        if (raceRef != null)
        {
            WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(raceRef.race_city_id);
            _dealForBuilding(actorRef, 1);
        }

        // Sorted only here; checkRecList keeps this order, so the bar receives the best-ranked
        // eligible items first.
        sortAllSubItem(_m_lRecOpList);
        //提取最大可出数目
        WCGGeneralRefObj generalRef = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(1000);
        if (generalRef == null)
        {
            return;
        }

        _m_iMaxRecOpNum = generalRef.pre_operation_num;
        _m_iMaxRecOpNum = 2;
        // The value left in _m_iMaxRecOpNum after these assignments caps how many items
        // checkRecList passes to the bar.
        _m_lCanRecOplist = new List<Actor3DRecOpInfo>(_m_iMaxRecOpNum);
        // Subscriptions are added each time init runs; resetData does not remove them.
        _AWCGGStageBattle.instance.BattleMgr.SelfTeam._m_dActorListChg += _actorChangeDelegate;

        //注册tip资源变动
        WCGActorResourceMgr rsmgr = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr;
        rsmgr.onResourceCountChg += _onResourceCountChange;
    }

    private void _onResourceCountChange(EWCGResouceType _type, EWCGResourceTipType _chgType, long _curValue, long _chgValue)
    {
        // A resource change can make a cost affordable or not, so it only marks the list for a
        // recheck.
        _setNeedCheckList();
    }

    /// <summary>
    /// 处理关于unit新增或者删除的情况
    /// </summary>
    private void _actorChangeDelegate(WCGActorLogic _logic,EWCGActorChgType _actorChgType)
    {
        _setNeedCheckList();

        // Every change marks the list dirty. Only removals also reset state: NORMAL
        // recommendations for the removed actor's table id go back to NOT_BEGIN so they can be
        // offered again, while other types keep their state.
        if (_actorChgType != EWCGActorChgType.REMOVE)
        {
            return;
        }

        //reset left ops
        if (_m_lRecOpList == null)
        {
            return;
        }

        for (int i = 0; i < _m_lRecOpList.Count; i++)
        {
            if (_m_lRecOpList[i].ActorRefID == _logic.ActorRef.id
            && _m_lRecOpList[i].OperationType == EWCGOperationType.NORMAL)
            {
                _m_lRecOpList[i].Complete = EWCGOperationStateType.NOT_BEGIN;
            }
        }
    }

    /// <summary>
    /// 处理_logic为_operation的操作被取消掉
    /// </summary>
    public void onActorOperationCancel(WCGActorLogic _logic, WCGActorOperation _operation)
    {
        // Matches items by table id and operationId and resets them to NOT_BEGIN. Unlike
        // completion, it does not mark the list dirty, so the bar refreshes only on a later event.
        if (_m_lRecOpList == null || _logic == null || _operation == null)
        {
            return;
        }

        for (int i = 0; i < _m_lRecOpList.Count; i++)
        {
            _m_dTempInfo = _m_lRecOpList[i];
            if (_m_dTempInfo == null)
            {
                continue;
            }
            if (_m_dTempInfo.ActorRefID == _logic.ActorRef.id)
            {
                if (_m_dTempInfo.Operation.operationId == _operation.operationId)
                {
                    _m_dTempInfo.Complete = EWCGOperationStateType.NOT_BEGIN;
                }
            }
        }
    }

    public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _operation)
    {
        if (_m_lRecOpList == null || _logic == null || _operation == null)
        {
            return;
        }

        for (int i = 0; i < _m_lRecOpList.Count; i++)
        {
            _m_dTempInfo = _m_lRecOpList[i];
            if (_m_dTempInfo == null)
            {
                continue;
            }
            if (_m_dTempInfo.ActorRefID == _logic.ActorRef.id)
            {
                //这里需要再次判定
                if (_m_dTempInfo.Operation.operationId == _operation.operationId)
                {
                    // setCompelete re-checks the done conditions, so a matched item may end up
                    // NOT_BEGIN instead of COMPLETE.
                    _m_dTempInfo.setCompelete();
                }
            }
        }
        // Marked dirty once after the loop, even when no item matched.
        _setNeedCheckList();
    }

    /**********************
     *双向冒泡排序实现
     * @Param
     * _SubItemlist:需要排序的元素列表
     * ********/
    public void sortAllSubItem(List<Actor3DRecOpInfo> _SubItemlist)
    {
        if (_SubItemlist == null)
        {
            return;
        }

        int i, j;
        // Cocktail sort in place. Each round pushes the item judgeDeal ranks last to position j,
        // shrinks j, then pulls the best-ranked remaining item down to position i. A null list is
        // ignored, and lists of 0 or 1 items skip the loop. Example with priorities [0,3,1]: the
        // forward pass gives [3,1,0], and the backward pass moves 1 ahead of 3, giving [1,3,0].
        for (i = 0, j = _SubItemlist.Count - 1; i < j; i++)
        {
            int k;
            for (k = i; k < j; k++)
            {
                // judgeDeal also returns false for equal keys, so items with the same priority and
                // id are swapped and their relative order is not kept.
                if (!judgeDeal(_SubItemlist[k], _SubItemlist[k + 1]))
                {
                    Actor3DRecOpInfo _tempItem = _SubItemlist[k];
                    _SubItemlist[k] = _SubItemlist[k + 1];
                    _SubItemlist[k + 1] = _tempItem;
                }
            }

            j--;
            for (k = j; k > i; k--)
            {
                if (judgeDeal(_SubItemlist[k], _SubItemlist[k - 1]))
                {
                    Actor3DRecOpInfo _tempItem = _SubItemlist[k];
                    _SubItemlist[k] = _SubItemlist[k - 1];
                    _SubItemlist[k - 1] = _tempItem;
                }
            }
        }
    }


    /*******************
     * judgeDeal 对两元素进行处理判断
     * _arg1:第一个传入的参数
     * _arg2：第二个传入的参数
     * 返回值：是否进行处理
     * *******/
    private bool judgeDeal(Actor3DRecOpInfo _arg1, Actor3DRecOpInfo _arg2)
    {
        // A null item logs an error and returns false, which the forward pass treats as out of
        // order and the backward pass as in order.
        if (_arg1 == null || _arg2 == null)
        {
            Debug.LogError("QuickSort judgeDeal has Error occurred,some arg is null");
            return false;
        }

        // Returns true when _arg1 should come before _arg2. Any nonzero priority ranks ahead of 0,
        // a smaller priority ranks first, and on a tie the smaller ActorRefID wins. For example,
        // (5, id 10) against (5, id 12) gives true, and 0 against 3 gives false.
        if (_arg1.Priority == 0 && _arg2.Priority != 0)
        {
            return false;
        }

        if (_arg1.Priority != 0 && _arg2.Priority == 0)
        {
            return true;
        }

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
                return false;
        }
        else
            return false;
    }


    private void _findRecOperation(WCGActorRefObj _actorRef, int _level)
    {
        if (_actorRef == null)
        {
            return;
        }

        // Only BUILDING, NORMAL and HERO actor types produce candidates; other types and a null
        // ref are ignored.
        if (_actorRef.actor_type == EWCGActorType.BUILDING)
        {
            _dealForBuilding(_actorRef, _level);
        }
        else if (_actorRef.actor_type == EWCGActorType.NORMAL
            || _actorRef.actor_type == EWCGActorType.HERO)
        {
            _dealForActor(_actorRef, _level);
        }
    }

    private void _dealForActor(WCGActorRefObj _actorRef, int _level)
    {
        List<WCGActorOperation> lisOperations = null;
        if (_actorRef == null)
        {
            return;
        }

        WCGActorLevel actorLevel = _actorRef.GetLevelInfo(_level);
        if (actorLevel == null)
        {
            return;
        }

        // A unit without a premise building logs an error and contributes nothing, not even its
        // condition_actor operations.
        if (actorLevel.premise_building == 0)
        {
            Debug.LogError("premise_building can not found, actor id:" + _actorRef.id);
            return;
        }
        //默认取前提建筑
        long premiseBuildId = actorLevel.premise_building;
        WCGActorRefObj op_actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(premiseBuildId);

        if (op_actorRef != null)
        {
            // Only the premise building's first operation is considered, looked up at the unit's
            // level. It is added with checkCondition false, the building's icon and the unit's
            // actor type.
            WCGActorLevel premiseLevel = op_actorRef.GetLevelInfo(_level);
            lisOperations = premiseLevel != null ? premiseLevel.operation_list : null;
            if (lisOperations == null || lisOperations.Count == 0 || !lisOperations[0].recommond_or_not)
            {
                ;
            }
            else
                _m_lRecOpList.Add(addNewRecOpInfo(premiseBuildId, _level, lisOperations[0], _m_btBattleTeam, false, op_actorRef.icon, _actorRef.actor_type));
        }

        //处理条件建筑
        long actorId = actorLevel.condition_actor;
        // Every recommended operation of the condition actor is added with checkCondition true,
        // the unit's icon and the unit's actor type; a missing level entry for it ends the method.
        op_actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(actorId);

        if (op_actorRef != null)
        {
            actorLevel = op_actorRef.GetLevelInfo(_level);
            if (actorLevel == null)
            {
                return;
            }
            lisOperations = actorLevel.operation_list;

            if (lisOperations != null && lisOperations.Count > 0)
            {
                for (int i = 0; i < lisOperations.Count; i++)
                {
                    if (!lisOperations[i].recommond_or_not)
                    {
                        continue;
                    }

                    _m_lRecOpList.Add(addNewRecOpInfo(actorId, _level, lisOperations[i], _m_btBattleTeam, true, _actorRef.icon, _actorRef.actor_type));
                }
            }
        }
    }

    private void _dealForBuilding(WCGActorRefObj _actorRef, int _level)
    {
        List<WCGActorOperation> lisOperations = null;
        if (_actorRef == null)
        {
            return;
        }

        WCGActorLevel actorLevel = _actorRef.GetLevelInfo(_level);
        if (actorLevel == null)
        {
            return;
        }

        //默认取前提建筑
        long premiseBuildId = actorLevel.premise_building;
        WCGActorRefObj op_actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(premiseBuildId);
        // Falls back to the building itself when it has no resolvable premise building.
        // A missing level entry on either path yields no operations.
        if (op_actorRef != null)
        {
            WCGActorLevel opLevel = op_actorRef.GetLevelInfo(_level);
            lisOperations = opLevel != null ? opLevel.operation_list : null;
        }
        else
        {
            premiseBuildId = _actorRef.id;
            op_actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(premiseBuildId);
            if (op_actorRef != null)
            {
                WCGActorLevel selfLevel = op_actorRef.GetLevelInfo(_level);
                lisOperations = selfLevel != null ? selfLevel.operation_list : null;
            }
        }

        // Each operation flagged recommond_or_not is added under premiseBuildId, which is the
        // building's own id on the fallback path. Icon and actor type always come from the passed
        // building.
        if (lisOperations != null && lisOperations.Count > 0)
        {
            for (int i = 0; i < lisOperations.Count; i++)
            {
                if (!lisOperations[i].recommond_or_not)
                {
                    continue;
                }

                _m_lRecOpList.Add(addNewRecOpInfo(premiseBuildId, _level, lisOperations[i], _m_btBattleTeam, true, _actorRef.icon, _actorRef.actor_type));
            }
        }
    }

    /******************
     * addNewRecOpInfo根据不同的类型生成不同的actor3DRecOp对象
     * _id(long):模型表ID
     * _level(int):模型等级
     * _operation(operation):从属操作对象
     * _checkCondition:是否对操作中的前提条件进行检查
     * ******/
    private Actor3DRecOpInfo addNewRecOpInfo(long _id, int _level, WCGActorOperation _operation, WCGBattleTeam _team,bool _checkCondition, WCGGTextureIndex _textureIndex, EWCGActorType _actorType)
    {
        // Maps operation_type to a subclass; a null operation or any other type yields null, which
        // the callers add to the list unchanged.
        if (_operation == null)
        {
            return null;
        }


        if (_operation.operation_type == EWCGOperationType.BUILDING)
        {
            return new BuildingRecOpInfo(_id, _level, _operation, _team, _checkCondition, _textureIndex, _actorType);
        }
        else if (_operation.operation_type == EWCGOperationType.HEROBUILDING)
        {
            return new HeroBuildingRecOpInfo(_id, _level, _operation, _team, _checkCondition, _textureIndex, _actorType);
        }
        else if (_operation.operation_type == EWCGOperationType.MAGIC)
        {
            return new MagicRecOpInfo(_id, _level, _operation, _team, _checkCondition, _textureIndex, _actorType);
        }
        else if (_operation.operation_type == EWCGOperationType.NORMAL)
        {
            return new NormalRecOpInfo(_id, _level, _operation, _team, _checkCondition, _textureIndex, _actorType);
        }
        else
            return null;

    }

    public bool checkRecState(Actor3DRecOpInfo _item)
    {
        return _checkRecState(_item);
    }

    private bool _checkRecState(Actor3DRecOpInfo _item)
    {
        if (_item == null)
        {
            return false;
        }

        //1 检查状态
        if (_item.Complete == EWCGOperationStateType.COMPLETE)
        {
            return false;
        }

        if (_item.processRate() != 0)
        {
            return false;
        }

        //判断actor是否存在
        WCGActorLogic checkTarget = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_item.ActorRefID);
        // If the done conditions already hold for the first own-team actor with this id, the
        // recommendation counts as satisfied and is hidden.
        if (WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_item.Operation.actor_conditon_done_list, _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.getFirstActor(_item.ActorRefID)))
        {
            return false;
        }

        //NORMAL类型的op需要特殊处理
        if (_item.OperationType == EWCGOperationType.NORMAL)
        {
            // NORMAL items need a live, idle actor that passes the show, team show and actor
            // conditions; the two show checks match NormalRecOpInfo.comfirmOp, while the idle and
            // actor_condition_list checks are applied only here.
            if (checkTarget == null)
            {
                return false;
            }

            if (checkTarget.OperationInfo.isOpIng)
            {
                return false;
            }
            if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_item.Operation.actor_condition_list_show, checkTarget))
            {
                return false;
            }

            if (!WCGSingleton<WCGTeamConditionDealerMgr>.instance.IsEnable(_item.Operation.share_team_show_condition, _AWCGGStageBattle.instance.BattleMgr.SelfTeam))
            {
                return false;
            }

            if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_item.Operation.actor_condition_list, checkTarget, EWCGJudgeChar.AND, null, 0))
            {
                return false;
            }
        }

        //2.检查当前主城等级
        if (_m_btBattleTeam.mainCityLvl < WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_item.ActorRefID).recommend_condition)
        {
            return false;
        }

        //3检查当前资源是否足够
        if (!_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.OperationEnough(_item.Operation.cost_condition_list))
        {
			return false;
        }

        return true;
    }

	private void _setNeedCheckList()
	{
		_m_bNeedCheckList = true;
	}

	public void checkRecList()
	{
		// Does nothing unless an event marked the list. The flag is cleared before the null
		// checks, so an early return below still consumes it.
		if(!_m_bNeedCheckList)
		{
			return;
		}

		_m_bNeedCheckList = false;

        if (_m_lCanRecOplist == null || _m_lRecOpList == null ||
            _m_btBattleTeam == null                                 )
        {
            return;
        }

        _m_lCanRecOplist.Clear();

        Actor3DRecOpInfo recOpInfo;
        // Walks the sorted candidates and keeps eligible, non-duplicate ones until the cap is
        // reached; later items are still checked but not added.
        for (int i = 0; i < _m_lRecOpList.Count; i++)
        {
            recOpInfo = _m_lRecOpList[i];
            if (recOpInfo == null)
            {
                continue;
            }

            if (_checkRecState(recOpInfo) && !_checkRepeatOperation(recOpInfo) && _m_lCanRecOplist.Count < _m_iMaxRecOpNum)
            {
                _m_lCanRecOplist.Add(recOpInfo);
            }
        }
        
        // An empty result is not sent, so the bar keeps the items it was last given.
        if (_m_lCanRecOplist.Count > 0)
        {
            WCGGGUIWndBattleRecOperationBar.instance.changeOpItem(_m_lCanRecOplist);
        }
    }

    /// <summary>
    /// 检查是否有重复的方案，重复的话就去掉
    /// </summary>
    /// <param name="_info"></param>
    /// <returns></returns>
    private bool _checkRepeatOperation(Actor3DRecOpInfo _info)
    {
        // Null input counts as a repeat and is never added. A duplicate is the same table id with
        // the same operation object (==).
        if (_m_lCanRecOplist == null || _info == null)
        {
            return true;
        }

        for (int i = 0; i < _m_lCanRecOplist.Count; i++)
        {
            if (_info.ActorRefID == _m_lCanRecOplist[i].ActorRefID && _info.Operation == _m_lCanRecOplist[i].Operation)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// 当op的状态开始改变的时候
    /// </summary>
    public void _recOpStateChg(params object[] _objs)
    {
        if (_AWCGGStageBattle.instance == null)
        {
            return;
        }

        // Arguments are read by position and cast with as, so a wrong type becomes null and the
        // message is ignored; the message must carry at least three arguments.
        WCGBattleTeam team = _objs[0] as WCGBattleTeam;
        WCGActorLogic actor = _objs[1] as WCGActorLogic;
        WCGActorOperation operation = _objs[2] as WCGActorOperation;

        if (team == null || team != _AWCGGStageBattle.instance.BattleMgr.SelfTeam || actor == null || operation == null||_m_lRecOpList==null)
        {
            return;
        }

        // Also requires the team captured by init, so messages before init, or for another team,
        // are ignored.
        if (team != _m_btBattleTeam || actor == null)
        {
            return;
        }

        for (int i = 0; i < _m_lRecOpList.Count; i++)
        {
            _m_dTempInfo = _m_lRecOpList[i];
            if (_m_dTempInfo == null ||
                _m_dTempInfo.ActorRefID != actor.ActorRef.id ||
                _m_dTempInfo.Operation != operation)
            {
                continue;
            }

            // Every matching item becomes ON_THE_WAY and announces NEW_REC_OP_START; the list is
            // not marked dirty here.
            _m_dTempInfo.setStart();
        }
    }

    /// <summary>
    /// 当游戏结束的时候
    /// </summary>
    public void resetData()
    {
        // Clears both lists but keeps the cap, the team reference and the event subscriptions;
        // init must run again to repopulate.
        if(_m_lRecOpList != null) _m_lRecOpList.Clear();
        if(_m_lCanRecOplist != null) _m_lCanRecOplist.Clear();
    }
}
