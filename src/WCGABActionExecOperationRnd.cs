/*
 * Picks one operation at random from those the team's card actors are currently allowed to run and
 * can pay for, and confirms it through the battle interact singleton. A pooled list from the
 * battle manager collects the candidates: calcOperationInfo fills it, dealAction draws from it,
 * and the finally block returns it whether the action succeeds or fails.
 */
using System;
using System.Collections.Generic;

public class WCGABActionExecOperationRnd : _AWCGBasicABAction {
	private Int32 _m_recomendCondition;
	private EWCGActorType _m_actorType;
	private EWCGOperationType _m_operationType;

    public WCGABActionExecOperationRnd() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.EXEC_OPERATION_RND;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		List<WCGActorLogic.WCGOperationInfo> recList = _ab.Team.BattleMgr.popOperationInfoList();
		try {
			calcOperationInfo(recList, _ab.Team);
			if(recList.Count == 0) {
				return EWCGABActionRes.FAIL;
			}
			// Range with int arguments excludes the upper bound, so the index always falls inside
			// recList.
			int rndIndex = UnityEngine.Random.Range(0, recList.Count);
			WCGSingleton<WCGBattleInteract>.instance.ConfimActorOperation(recList[rndIndex].actorLogic, 
				recList[rndIndex].actorOperation);
			return EWCGABActionRes.DONE_SUC;
		} finally {
			_ab.Team.BattleMgr.pushBackOperationInfoList(recList);
		}
	}

    /// <summary>
    /// A card counts only when its actor type and recommend condition equal the configured ones and
    /// it has a condition actor. Each operation on that actor's level is then kept when its type
    /// matches, its show conditions are enabled for the actor, and the team's resources cover its
    /// cost conditions.
    /// </summary>
    void calcOperationInfo(List<WCGActorLogic.WCGOperationInfo> _recList, WCGBattleTeam _team) {
        _recList.Clear();
        for (int i = 0; i < _team.CardMgr.Count; i++) {
			if (_team.CardMgr[i].ActorData.actor_type != _m_actorType) {
				continue;
			}
			if (_m_recomendCondition != _team.CardMgr[i].ActorData.recommend_condition) {
				continue;
			}
			WCGActorLogic logic = _team.CardMgr[i].ConditionActor;
			if(logic == null) {
				continue;
			}
			for (int j = 0; j < logic.ActorLevel.operation_list.Count; j++) {
				WCGActorOperation operation = logic.ActorLevel.operation_list[j];
				if (operation.operation_type != _m_operationType) {
					continue;
				}
           		if(!WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(operation.actor_condition_list_show, logic, 
           			null) || !_team.ResourceMgr.Enough(operation.cost_condition_list)) {
					continue;
				}
				_recList.Add(new WCGActorLogic.WCGOperationInfo() {
					actorLogic = logic,
					actorOperation = operation,
				}); 
			}
        }
    }

	public static WCGABActionExecOperationRnd read(string _infoStr) {
		WCGABActionExecOperationRnd resInfo = new WCGABActionExecOperationRnd();
        try {
			string[] paraStr = _infoStr.Split(':');
            resInfo._m_recomendCondition = Int32.Parse(paraStr[0]);
            resInfo._m_actorType = (EWCGActorType)Enum.Parse(typeof(EWCGActorType), paraStr[1], true);
            resInfo._m_operationType = (EWCGOperationType)Enum.Parse(typeof(EWCGOperationType), paraStr[1], true);
        } catch (Exception) {
            UnityEngine.Debug.LogError("条件配置错误 - EXEC_OPERATION example: act_id:operation_id Error Str: " + _infoStr);
            throw;
        }
        return resInfo;
	}
}
