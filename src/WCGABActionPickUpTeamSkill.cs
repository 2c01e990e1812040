/*
 * Queues as a player operation the first allowed MAGIC operation of any MAGIC-unit actor on the
 * camp's shared team, then reports success; if none is found it fails. Two pooled lists, one for
 * operations and one for their allow flags, are borrowed from the battle manager and handed back
 * in the finally block.
 */
using System.Collections.Generic;

public class WCGABActionPickUpTeamSkill : _AWCGBasicABAction {

    public WCGABActionPickUpTeamSkill() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.PICK_UP_TEAM_SKILL;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		WCGBattleTeam team = _ab.Team.campInfo.ShareTeam;
		WCGActorLogic actorlogic;
		List<WCGActorOperation> allOps = _ab.Team.BattleMgr.popActorOperationList();
		List<bool> allOpsAllow = _ab.Team.BattleMgr.popBoolList();
		try {
			for (int i = 0; i < team.ActorMgr.Count; i++) {
				actorlogic = team.ActorMgr[i];
				if (actorlogic == null || actorlogic.ActorRef == null) {
					continue;
				}
				if (actorlogic.ActorRef.actor_unit_type == EWCGActorUnitType.MAGIC) {
					// getOperationList fills allOps and allOpsAllow at matching indexes; an actor
					// for which it returns false is skipped.
					if (actorlogic.getOperationList(allOps, allOpsAllow, _ab.Team.BattleMgr._logicTimeMS)) {
						WCGActorOperation op;
						for (int j = 0; j < allOps.Count; j++) {
							if (!allOpsAllow[j]) {
								continue;
							}
							else {
								op = allOps[j];
								if (op == null) {
									continue;
								}
								else {
									if (op.operation_type == EWCGOperationType.MAGIC) {
										// An actor that belongs to a share team is queued as a
										// share operation that also carries the stage battle
										// manager's SelfTeam; any other actor gets a plain actor
										// operation.
										if (actorlogic.BelongTeam.IsShareTeam) {
											WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new ShareActor3DPlayerOp(actorlogic, op, _AWCGGStageBattle.instance.BattleMgr.SelfTeam));
										}
										else {
											WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(new Actor3DPlayerOp(actorlogic, op));
										}
										return EWCGABActionRes.DONE_SUC;
									}
								}
							}
						}   
					}
				}
			}
			return EWCGABActionRes.FAIL;
		}
		finally {
			_ab.Team.BattleMgr.pushBackActorOperationList(allOps);
			_ab.Team.BattleMgr.pushBackBoolList(allOpsAllow);
		}
	}

	public static WCGABActionPickUpTeamSkill read(string _infoStr) {
		WCGABActionPickUpTeamSkill resInfo = new WCGABActionPickUpTeamSkill();
        return resInfo;
	}
}
