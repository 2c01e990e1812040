/*
 * Turns player input in battle into queued player operations, and starts dungeon or matchmaking
 * sessions. Screen positions are turned into map positions by casting a ray from the control
 * camera onto the ground. Placement, card stock, resources and operation conditions are checked
 * against the team's battle manager and map. Actions that pass are added to the player operation
 * manager instead of being applied directly. Failed checks usually show a translated notice on the
 * battle stage. Test helpers create actors right away, and GetNotMeetConditionType evaluates
 * nested condition groups to find the condition type that is not met.
 */
using UnityEngine;
using System.Collections.Generic;

//存放战局操作相关的逻辑，会用到camera的、
public class WCGBattleInteract : WCGSingleton<WCGBattleInteract>
{
    /// <summary>
    /// Convenience overload that places one unit.
    /// </summary>
    public void PutActor(Vector2 _pos, WCGActorRefObj _actor, int _level , WCGBattleTeam _team)
    {
        PutActor(_pos , _actor , _level , _team , 1);
    }

//通过投放卡牌来创建Actor
public void PutActor(Vector2 _pos, WCGActorRefObj _actor, int _level, WCGBattleTeam _team , int _count)
{
	// A count below 1 is raised to 1, so 0 or -3 both become 1 and the stock check always asks for
	// at least one card.
	if( _count < 1 )
	{
		_count = 1 ;
	}
    // Card stock is checked before the ray cast, so a shortfall shows a notice with the translated
    // actor name and does no map work.
    if (!_team.CardMgr.OperationHaveEnough(_actor.id, _count))
    { 
        _team.BattleMgr.Stage.noticeTextInfo(WCGTextTranslate.instance.getLanguage("#*actor_product_count_zero" , WCGTextTranslate.instance.getLanguage(_actor.name)));
        return;
    }

    // Projects the screen point onto the ground to get the target map cell.
    Ray ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_pos);
    DLMapPos pos = new DLMapPos(WCGCommon.castGround(ray));

    PutActor(pos, _actor, _level, _team, _count);
}

    /// <summary>
    /// Callers that pass a map position directly skip the card stock check, which only the screen
    /// overload does; a count of zero or less returns false.
    /// </summary>
    public bool PutActor(DLMapPos _pos, WCGActorRefObj _actor, int _level, WCGBattleTeam _team, int _count)
{
	if( _count <= 0 )
	{
		return false ;
	}
	
    // CreateAble may move the requested cell to a nearby valid one through the out parameter, and
    // that adjusted cell is what gets queued and used for the guide.
    if (_team.BattleMgr.Map.CreateAble(_pos, _team.GroupObj.id, _actor, 5 , out _pos))
    {
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new PutActorPlayerOp(_actor , _level , _count , _pos , _team));
        // Highlights the map segment that holds the adjusted cell for this team's group and the
        // actor's move type, for a time taken from the general config.
        WCGBattleSegmentGuideMgr.instance.continuousDisplay(_team.BattleMgr.Map.getSegmentID(_pos, _team.GroupObj.id, _actor.move_type), WCGSingleton<WCGRefCoreMgr>.instance.general.put_actor_segment_guide_show_time);
        return true;
    }
    else
    {
        // Only a failed placement shows a notice here.
        _team.BattleMgr.Stage.noticeTextInfo(WCGTextTranslate.instance.getLanguage("#*AREACANNOTPUTACTOR"));
        return false;
    }
}

    //通过投放卡牌来创建英雄
    public bool PutHero(Vector2 _pos, long _heroActorId, WCGBattleTeam _team)
    {
        // Same ground projection as PutActor before delegating to the map-position overload.
        Ray ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_pos);
        DLMapPos pos = new DLMapPos(WCGCommon.castGround(ray));

        return PutHero(pos, _heroActorId, _team);
    }

    /// <summary>
    /// Returns false with no notice if the hero is unknown to this team or not in the CAN_DISPATCH
    /// state; only a failed placement shows a notice.
    /// </summary>
    public bool PutHero(DLMapPos _pos, long _heroActorId, WCGBattleTeam _team)
    {
        WCGActorHeroMgr.WCGActorHeroInfo heroInfo = _team.heroMgr.getActorHeroInfo(_heroActorId);
        if (heroInfo == null)
        {
            return false;
        }

        if (heroInfo.heroState != EWCGHeroState.CAN_DISPATCH)
        {
            return false;
        }

        if (_team.BattleMgr.Map.CreateAble(_pos, _team.GroupObj.id, heroInfo.actorRef, 5, out _pos))
        {
            // The hero's own level and actor level go into the operation, so no level is taken
            // from the caller.
            WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new PutHeroPlayerOp(heroInfo.actorRef, heroInfo.level, heroInfo.actorLevel, _pos, _team));
            return true;
        }
        _team.BattleMgr.Stage.noticeTextInfo(WCGTextTranslate.instance.getLanguage("#*HEROPUTONUNTRUEAREA"));
        return false;
    }
    // 使用队伍技能
    public void UseTeamSkill(WCGBattleTeam _team, TeamSkillObj _skillObj, DLMapPos _pos)
    {
        // A null position is ignored without a notice.
        if (_pos == null)
        {
            return;
        }

        // Valid cells are 0 <= x < mapWidth and 0 <= z < mapLength; with a width of 64, x = 64 is
        // rejected.
        if (_pos.x < 0 || _pos.z < 0 || _pos.x >= _team.BattleMgr.Map.mapWidth || _pos.z >= _team.BattleMgr.Map.mapLength)
        {
            return;
        }

        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new UseSkillToPosPlayerOp(_team, _skillObj, _pos));
    }

    public void UseHeroSkill(WCGBattleTeam _team, WCGActorUseSkillInfo _skillInfo, int _mapPosX, int _mapPosZ)
    {
        // The operation is built for the self team of the current battle stage.
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new UseHeroSkillToPosPlayerOp(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, _skillInfo, _mapPosX, _mapPosZ));
    }

    public void UseHeroSkill(WCGBattleTeam _team, WCGActorUseSkillInfo _skillInfo, DLMapPos _pos)
    {
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new UseHeroSkillToPosPlayerOp(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, _skillInfo, _pos));
    }
    // 创建建筑
    public void CreateActorBuilding(DLMapPos _point, long _actorId, WCGActorRefObj _building, int _level, WCGActorLevel _buildingLevel, WCGBattleTeam _team)
    {
        // Building operations are queued here with no placement or cost check in this class.
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new PutActorBuildingPlayerOp(_building, _level, _buildingLevel, _actorId, _point, _team));
    }
    // 创建英雄建筑
    public void CreateHeroBuilding(DLMapPos _point, WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, WCGActorRefObj _building, int _level, WCGActorLevel _buildingLevel, WCGBattleTeam _team)
    {
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new PutHeroBuildingPlayerOp(_building, _level, _buildingLevel, _heroInfo, _point, _team));
    }
    // 创建建筑
    public void CreateBuilding(DLMapPos _point, WCGActorRefObj buildingRef, int _level, WCGActorLevel _buildingLevel, WCGBattleTeam _team)
    {
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new PutBuildingPlayerOp(buildingRef, _level, _buildingLevel, _point, _team));
    }
    public void AddProduceActor(WCGActorRefObj _actor, WCGActorLevel _level, WCGBattleTeam _team , int _num )
    {
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new AddProducePlayerOp(_actor, _level, _team , _num));
    }

    public void DelProduceActor(WCGActorRefObj _actor, WCGActorLevel _level, WCGBattleTeam _team , int _num)
    {
        // Production must hold at least one of this actor before any removal is queued; the check
        // uses 1 as the amount.
        if (!_team.CardMgr.OperationProduceEnough(_actor.id, 1))
        {
            _team.BattleMgr.Stage.noticeTextInfo(WCGTextTranslate.instance.getLanguage("#*QUANTITYTOBEPRODUCEISZERO"));
            return ;
        }
        WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new DelProducePlayerOp(_actor, _level, _team , _num));
    }

    //////////////////////////////////////////////////////////////////////////
    //建筑关于Operation的操作

    public bool OutCombat_CheckActorOperation(WCGActorLogic _actor, WCGActorOperation _operation, bool _popTip = false)
    {
        if ((null == _operation) || (null == _actor))
        {
            return false;
        }

        //是否正在做临时操作
        if (_actor.OperationInfo.isTempOpIng)
        {
            return false;
        }

        //是否正在做框操作
        if (_actor.OperationInfo.isOpIng)
        {
            //正在执行的操作
            return false;
        }

        //条件判断
        if (!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_operation.actor_condition_list, _actor))
        {
            // The tip text comes from the operation's unmet_tip; an empty tip shows nothing.
            if (_popTip)
            {
                string sConditionTip = getConditionTip(_operation);
                if (!string.IsNullOrEmpty(sConditionTip))
                {
                    _AWCGGStageBattle.instance.noticeTextInfo(WCGTextTranslate.instance.getLanguage(sConditionTip));
                }
            }
            return false;
        }

        //花费判断
        if (_actor.BelongTeam.IsShareTeam)
        {
            // Actors of a shared team are paid for from the local self team's resources, not from
            // the actor's own team.
            if (!_AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.OperationEnough(_operation.cost_condition_list))
            {
                if (_popTip)
                {
                    List<EWCGResouceType> listNotEnough = _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ResourceMgr.notEnoughResouceType(_operation.cost_condition_list);
                    _AWCGGStageBattle.instance.BattleMgr.SelfTeam.BattleMgr.Stage.noticeResNotEnough(listNotEnough);
                }
                return false;
            }
        }
        else
        {
            if (!_actor.BelongTeam.ResourceMgr.OperationEnough(_operation.cost_condition_list))
            {
                if (_popTip)
                {
                    List<EWCGResouceType> listNotEnough = _actor.BelongTeam.ResourceMgr.notEnoughResouceType(_operation.cost_condition_list);
                    _actor.BelongTeam.BattleMgr.Stage.noticeResNotEnough(listNotEnough);
                }
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Runs the same checks as OutCombat_CheckActorOperation, with tips if asked. It then clears
    /// the current selection and queues a share operation paid by the self team, or a plain
    /// operation.
    /// </summary>
    public void ConfimActorOperation(WCGActorLogic _actor, WCGActorOperation _operation, bool _popTip = false)
    {
        if (!OutCombat_CheckActorOperation(_actor, _operation, _popTip))
        {
            return;
        }

        //将当前被选中的Actor隐藏...
        _actor.BelongTeam.BattleMgr.SelfTeam.ActorMgr.setSelectActor(null);

        //走临时操作流程....
        if (_actor.BelongTeam.IsShareTeam)
        {
            WCGPlayerOperationMgr.instance.AddOperation(new ShareActor3DPlayerOp(_actor, _operation, _AWCGGStageBattle.instance.BattleMgr.SelfTeam));
        }
        else
        {
            WCGPlayerOperationMgr.instance.AddOperation(new Actor3DPlayerOp(_actor, _operation));
        }
    }

    /// <summary>
    /// Does nothing during a temporary operation, because nothing has been charged yet. A running
    /// operation is cancelled only if its config allows it, and the cancel op type matches how the
    /// operation was started.
    /// </summary>
    public void CancelOperation(WCGActorLogic _actor)
    {
        if (null == _actor)
        {
            return;
        }

        //点击取消，操作可能还没有开始扣费
        if (_actor.OperationInfo.isTempOpIng)
        {
            return;
        }

        //点击取消，操作已经开始扣费或者执行中
        if (_actor.OperationInfo.isOpIng)
        {
            WCGActorOperation curOperation = _actor.OperationInfo.CurOperation;
            if (curOperation.can_cancel == false)
            {
                return;
            }

            if (_actor.OperationInfo.IsShareOp)
            {
                WCGPlayerOperationMgr.instance.AddOperation(new CancelShare3DPlayerOp(_actor, _actor.OperationInfo.CurOperation));
            }
            else
            {
                WCGPlayerOperationMgr.instance.AddOperation(new Cancel3DPlayerOp(_actor, _actor.OperationInfo.CurOperation));
            }
        }
    }

    //////////////////////////////////////////////////////////////////////////
    public void ConfirmSelect(EWCGMatchingType _matchType, LANRARIABattleTeamInfo _info)
    {
        if (null == _info)
        {
            // With no team info the race is 0, the lists are null and _default is set.
            ConfirmSelectForMatchType(_matchType, 0, null, null, true);
        }
        else
        {
            ConfirmSelectForMatchType(_matchType, _info.RaceId, _info.ActorIds, _info.HeroIds);
        }
    }

    public void ConfirmSelect(WCGDungeonRefObj _dungeonRef, LANRARIABattleTeamInfo _info)
    {
        if (null == _info)
        {
            // With no team info the race is 0 and the lists are null.
            ConfirmSelectForDungeon(_dungeonRef, 0, null, null);
        }
        else
        {
            ConfirmSelectForDungeon(_dungeonRef, _info.RaceId, _info.ActorIds, _info.HeroIds);
        }
    }

    //用于测试关卡
    public void ConfirmSelect(long _dungeonId, long _raceId, List<WCGSimpleActorInfo> _actorList, List<WCGSimpleActorInfo> _heroList)
    {
        // Used to enter a test level by dungeon id; an unknown id only logs an error.
        WCGDungeonRefObj dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_dungeonId);
        if (null == dungeonRef)
        {
            Debug.LogError("Can not Find dungeon ref for id: " + _dungeonId);
            return;
        }

        ConfirmSelectForDungeon(dungeonRef, _raceId, _actorList, _heroList);
    }

    public void ConfirmSelectForDungeon(WCGDungeonRefObj _dungeonRef, long _raceId, List<WCGSimpleActorInfo> _actorList, List<WCGSimpleActorInfo> _heroList)
    {
        if (null == _dungeonRef)
        {
            return;
        }

        WCGMapRefObj mapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_dungeonRef.mapId);
        if (mapRef == null)
        {
            Debug.LogError("Map id: " + _dungeonRef.mapId + " is null!!!");
            return;
        }

        // The dungeon's map must have exactly one player group: zero groups logs an error, and two
        // or more fall through to the PVP error below.
        if (mapRef.player_group_list.Count == 0)
        {
            Debug.LogError("Map id: " + _dungeonRef.mapId + " has no player!!!");
            return;
        }

        if (mapRef.player_group_list.Count == 1)
        {
            // The loading mist scene opens first. Its init callback enters the battle stage with
            // the dungeon's battle level and time scale, and the stage gets the mist's quitScene
            // as its own init callback, so the mist closes once the stage has initialised.
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(delegate()
            {
                WCGGStageBattleSingle stageBattle = WCGGStageBattleSingle.enterBattleStage(_dungeonRef, _raceId, _actorList, _heroList, _dungeonRef.dungeon_battle_level, _dungeonRef.time_scale);
                stageBattle.regInitDelegate(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene);
            }
            );
        }
        else
        {
            Debug.LogError( "PVP只支持随机地图匹配，不支持指定DungeonID进入");
        }
    }

    /// <summary>
    /// NONE is rejected before any message is sent; the start-match request is built from
    /// _matchType alone.
    /// </summary>
    public void ConfirmSelectForMatchType(EWCGMatchingType _matchType, long _raceId, List<WCGSimpleActorInfo> _actorList, List<WCGSimpleActorInfo> _heroList, bool _default = false)
    {
        if (EWCGMatchingType.NONE == _matchType)
        {
            Debug.LogError("_matchType == EWCGMatchType.NONE!");
            return;
        }

        //使用指定阵容
        if (!_default)
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_001_ReqStartNormalMatch(_matchType));
        }
            //使用上次保存的
        else
        {
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_001_ReqStartNormalMatch(_matchType));
        }
    }

    public void CreateTestActor(Vector2 _screenPos, WCGActorRefObj _actorRef,int _level, WCGBattleTeam _team , bool _isInfiniteHp , EWCGActorOpState _opState)
    {
        Ray ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_screenPos);
        DLMapPos pos = new DLMapPos(WCGCommon.castGround(ray));

        // Buildings are checked with Buildable; other actors are checked with pointEnable using
        // their weight, move type and collision flag, and a failure there shows no notice.
        if (_actorRef.actor_type == EWCGActorType.BUILDING)
        {
            if (_team.BattleMgr.Map.Buildable(pos, _actorRef))
            {
                if (_isInfiniteHp)
                {
                    // The building path passes _opState to RealCreateActor, while the non-building
                    // path always uses BATTLE.
                    WCGActorLogic _logic = _team.BattleMgr.RealCreateActor(pos, _team, _actorRef, _level, null, _opState, 0, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS);
                    if (_logic != null)
                    {
                        // Infinite HP adds 99999999 to the HP property and then sets current HP to
                        // the same value.
                        _logic.BuffMgr.PropertyContainer.addValue(new WCGPropertyInfoObj() { type = EWCGPropertyType.HP, value = 99999999L });
                        _logic.valueMgr.SetHp(99999999L);
                    }
                }
                else
                {
                    _team.BattleMgr.CreateActor(pos, _team, _actorRef, _level, 0, null, EWCGActorOpState.BATTLE, 0, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS);
                }
            }
            else
            {
                _AWCGGStageBattle.instance.noticeTextInfo(WCGTextTranslate.instance.getLanguage("#*pos_unable_create_building"));
            }
        }
        else
        {
            if (_team.BattleMgr.Map.pointEnable(pos.x, pos.z, _actorRef.weight, _actorRef.move_type, _actorRef.ignore_collide))
            {
                if (_isInfiniteHp)
                {
                    WCGActorLogic _logic = _team.BattleMgr.RealCreateActor(pos, _team, _actorRef, _level, null, EWCGActorOpState.BATTLE, 0, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS);
                    if (_logic != null)
                    {
                        _logic.BuffMgr.PropertyContainer.addValue(new WCGPropertyInfoObj() { type = EWCGPropertyType.HP, value = 99999999L });
                        _logic.valueMgr.SetHp(99999999L);
                    }
                }
                else
                {
                    _team.BattleMgr.CreateActor(pos, _team, _actorRef, _level, 0, null, EWCGActorOpState.BATTLE, 0, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS);
                }
            }
        }
    }

    public void CreateTestActorNoneAI(Vector2 _screenPos, WCGActorRefObj actor, int _level, WCGBattleTeam _team)
    {
        Ray ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_screenPos);
        DLMapPos pos = new DLMapPos(WCGCommon.castGround(ray));

        if (actor.actor_type == EWCGActorType.BUILDING)
        {
            if (_team.BattleMgr.Map.Buildable(pos, actor))
            {
                // Each actor created without AI gets a fresh sid from the battle manager first and
                // is then created from the actor's id.
                long newSid = _team.BattleMgr.GetNewActorSid();
                _team.BattleMgr.CreateActorNoneAI(newSid, pos, _team, actor.id, _level, 0, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS);
            }
            else
            {
                _AWCGGStageBattle.instance.noticeTextInfo(WCGTextTranslate.instance.getLanguage("#*pos_unable_create_building"));
            }
        }
        else
        {
            if (_team.BattleMgr.Map.pointEnable(pos.x, pos.z, actor.weight, actor.move_type, actor.ignore_collide))
            {
                long newSid = _team.BattleMgr.GetNewActorSid();
                _team.BattleMgr.CreateActorNoneAI(newSid, pos, _team, actor.id, _level, 0, _AWCGGStageBattle.instance.BattleMgr._logicTimeMS);
            }
        }

    }

    //得到条件树组合后的一个结果
    //单个节点判断，读取配置表中的结果
    public EWCGSingleConditionType GetNotMeetConditionType(WCGSingleConditionGroupObj _condition, WCGActorLogic _actor)
    {
        if (null == _condition || false == _condition.hasCondition())
        {
            return EWCGSingleConditionType.NONE;
        }

        // Any type other than GROUP_NONE is a leaf; GROUP_NONE marks a group whose children are
        // combined by judgeType.
        if (EWCGSingleConditionType.GROUP_NONE != _condition.conditionObj.conditionType)
        {
            if(WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_condition.conditionObj.condition , _actor) != _condition.trueEnable)
            {
                return _condition.conditionObj.conditionType;
            }
			return EWCGSingleConditionType.NONE;
        }
        else
        {
			//区分逻辑运算确定子条件的结果
            if (null == _condition.childConditionList || _condition.childConditionList.Count <= 0)
            {
                return EWCGSingleConditionType.NONE;
            }

            WCGSingleConditionGroupObj tempCondition = null;
            EWCGSingleConditionType tempResult = EWCGSingleConditionType.NONE;
            // Null children are skipped. OR returns NONE at the first child that passes, and AND
            // and any other judge type return the first failing child's type.
            for (int curIter = 0; curIter < _condition.childConditionList.Count; ++curIter)
            {
                tempCondition = _condition.childConditionList[curIter];
                if (null == tempCondition)
                {
                    continue;
                }

                tempResult = GetNotMeetConditionType(tempCondition,_actor);
                if (EWCGJudgeChar.OR == _condition.judgeType)
                {
                    //只要有一个满足的，就算满足
                    if (EWCGSingleConditionType.NONE == tempResult)
                    {
                        return EWCGSingleConditionType.NONE;
                    }
                }
                else if (EWCGJudgeChar.AND == _condition.judgeType)
                {
                    //遇到第一个不满足的，就算不满足
                    if (EWCGSingleConditionType.NONE != tempResult)
                    {
                        return tempResult;
                    }
                }
                else
                {
                    //少用，追求效率的遇到不满足的就不继续找了
                    if (EWCGSingleConditionType.NONE != tempResult)
                    {
                        return tempResult;
                    }
                }
            }
            
			//不是and运算，则是or运算
			if(_condition.judgeType == EWCGJudgeChar.OR )
			{
				//和配置相符
				return tempResult;
			}
			else if(_condition.judgeType == EWCGJudgeChar.AND)
			{
				 // Getting here means no AND child failed.
				 return EWCGSingleConditionType.NONE;
				
			}
			else
			{
				return EWCGSingleConditionType.NONE;
			}
        }
    }

    public string getConditionTip(WCGActorOperation _operation)
    {
        if (_operation == null)
        {
            return string.Empty;
        }
        // A null operation gives an empty string, which callers treat as no tip.
        return _operation.unmet_tip;
    }

    public void ReliveHeroNow(WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, WCGBattleTeam _team)
    {
        // Checks run in order: temporary operation, relive cooldown with a notice, RELIVE_ING
        // state with an error log, a null cost list with a silent return, and resources with a
        // notice. Only then is the relive queued.
        if (_heroInfo.isTempOpIng)
        {
            return;
        }

        if (_team.heroMgr.onReliveHeroNowCD(_AWCGGStageBattle.instance.BattleMgr._logicTimeMS))
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGTextTranslate.instance.getLanguage("#*on_relive_hero_cd"));
            return;
        }

        //英雄状态不是正在复活
        if (_heroInfo.heroState != EWCGHeroState.RELIVE_ING)
        {
            Debug.LogError("点击立即复活按钮事件处理  失败..." + _heroInfo.heroState);
            return;
        }

        var CostList = _heroInfo.ReliveNowCost;
        if (null == CostList)
        {
            return;
        }

        //检测资源够不够
        if (!_team.ResourceMgr.OperationEnough(CostList))
        {
            _AWCGGStageBattle.instance.noticeResNotEnough(_team.ResourceMgr.notEnoughResouceType(CostList));
            return;
        }

        WCGPlayerOperationMgr.instance.AddOperation(new ReliveHeroNowPlayerOp(_heroInfo, _team));
    }
}
