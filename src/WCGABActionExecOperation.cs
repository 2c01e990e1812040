/*
 * Confirms one configured operation for the first team actor with the configured id through the
 * battle interact singleton; read parses the actor id and the operation id from a colon-separated
 * string.
 */
using System;

public class WCGABActionExecOperation : _AWCGBasicABAction {
	private Int64 _m_actorId;
	private Int32 _m_operationId;

    public WCGABActionExecOperation() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.EXEC_OPERATION;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		WCGActorLogic actorLogic = _ab.Team.ActorMgr.getFirstActor(_m_actorId);
		// Fails without acting when the actor is absent or has no level data, or when its level
		// has no operation with that id.
		if (actorLogic == null || actorLogic.ActorLevel == null) {
			return EWCGABActionRes.FAIL;
		}
		WCGActorOperation operation = actorLogic.ActorLevel.GetOperation(_m_operationId);
		if(operation == null) {
			return EWCGABActionRes.FAIL;
		}
		WCGSingleton<WCGBattleInteract>.instance.ConfimActorOperation(actorLogic, operation);
		return EWCGABActionRes.DONE_SUC;
	}

	public static WCGABActionExecOperation read(string _infoStr) {
		WCGABActionExecOperation resInfo = new WCGABActionExecOperation();
        try {
			string[] paraStr = _infoStr.Split(':');
            resInfo._m_actorId = Int64.Parse(paraStr[0]);
            resInfo._m_operationId = Int32.Parse(paraStr[1]);
        } catch (Exception) {
            UnityEngine.Debug.LogError("条件配置错误 - EXEC_OPERATION example: act_id:operation_id Error Str: " + _infoStr);
            throw;
        }
        return resInfo;
	}
}
