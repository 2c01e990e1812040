/*
 * Casts the configured team skill at a map position whose x and z are computed at run time from
 * variable groups. It fails when either coordinate rounds to zero or below, when the skill is
 * missing or on cooldown, or when a skill that is not free cannot be paid for. read takes the x
 * group, the z group and the skill id, separated by colons.
 */
using System;

public class WCGABActionUseTeamSkillEventPos : _AWCGBasicABAction {
	WCGABVariableGroupObj _m_posX;
	WCGABVariableGroupObj _m_posZ;
	Int64 _m_teamSkillId;

	public WCGABActionUseTeamSkillEventPos() {
    }

	public override EWCGABActionType actionType {
		get {
			return EWCGABActionType.USE_TEAM_SKILL_EVENT_POS;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		// The variable result is rounded to the nearest integer, so 0.4 becomes 0 and fails while
		// 0.6 becomes 1 and is used.
		Int32 posX = (Int32)UnityEngine.Mathf.RoundToInt(WCGSingleton<WCGABVariableDeal>.instance.CalculateVariableResult(_ab, _m_posX));
		if(posX <= 0) {
			return EWCGABActionRes.FAIL;
		}
		Int32 posZ = (Int32)UnityEngine.Mathf.RoundToInt(WCGSingleton<WCGABVariableDeal>.instance.CalculateVariableResult(_ab, _m_posZ));
		if(posZ <= 0) {
			return EWCGABActionRes.FAIL;
		}
		TeamSkillObj skillObj = _ab.Team.SkillMgr.GetSkill(_m_teamSkillId);
		if (skillObj == null) {
			return EWCGABActionRes.FAIL;
		}
		if (!skillObj.isCdEnable()) {
			UnityEngine.Debug.LogWarning("autobattle try to use team skill, but it is cd time.");
			return EWCGABActionRes.FAIL;
		}
		if (!skillObj.CanFreeUse()) {
			if (!skillObj.SkillMgr.Team.ResourceMgr.OperationEnough(skillObj.costType, skillObj.reset_cost)) {
				UnityEngine.Debug.LogWarning("autobattle try to use team skill, but there is not enough resources.");
				return EWCGABActionRes.FAIL;
			}
		}
		WCGSingleton<WCGBattleInteract>.instance.UseTeamSkill(_ab.Team, skillObj, new DLMapPos(posX, posZ));
		return EWCGABActionRes.DONE_SUC;
	}

	public static WCGABActionUseTeamSkillEventPos read(string _infoStr) {
		WCGABActionUseTeamSkillEventPos resInfo = new WCGABActionUseTeamSkillEventPos();
        try {
			string errorInfo = string.Format("WCGABActionUseTeamSkillEventPos read error: {0}", _infoStr);
			string[] paraStr = _infoStr.Split(':');
			// Neither group can contain a colon, because the string is split at every colon;
			// errorInfo is passed to the group reader to use when it reports an error.
			resInfo._m_posX = WCGABVariableGroupObj.readVariableGroup(paraStr[0], errorInfo);
			resInfo._m_posZ = WCGABVariableGroupObj.readVariableGroup(paraStr[1], errorInfo);
			resInfo._m_teamSkillId = Int64.Parse(paraStr[2]);
        } catch (Exception) {
            UnityEngine.Debug.LogError("条件配置错误 - USE_TEAM_SKILL example: team_skill_id:map_x:map_z Error Str: " + _infoStr);
            throw;
        }
        return resInfo;
	}
}
