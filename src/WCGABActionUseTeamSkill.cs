/*
 * Casts a team skill of the configured effect type when it is off cooldown and is either free or
 * affordable. The release point comes from the first team actor that meets the configured
 * condition group: INCREASE casts at that actor's center and REDUCE at the center of its AI's last
 * target. read splits the effect type from the condition group at the first colon only.
 */
using System;

public class WCGABActionUseTeamSkill : _AWCGBasicABAction {
	EWCGTeamSkillEffectType _m_eTeamSkillEffectType;
	WCGSingleConditionGroupObj _m_singleCondition;

	public EWCGTeamSkillEffectType teamSkillEffectType {
		get {
			return _m_eTeamSkillEffectType;
		}
	}

	public WCGABActionUseTeamSkill() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.USE_TEAM_SKILL;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		TeamSkillObj skillObj = null;
		EWCGTeamSkillEffectType skillEffectType = EWCGTeamSkillEffectType.DEFAULT;
		// Stops at the first skill of the configured effect type; if none matches, the action
		// fails below.
		for (int i = 0; i < _ab.Team.SkillMgr.Count; i++) {
			skillObj = _ab.Team.SkillMgr[i];
			if (skillObj == null) {
				continue;
			}
			skillEffectType = skillObj.SkillRef.skill_effect_type;
			if (skillEffectType == _m_eTeamSkillEffectType) {
				break;
			}
		}
		// After the loop skillObj holds the last non-null skill examined, so the type check is
		// what tells a match from a loop that ran out.
		if (skillObj == null || skillEffectType != _m_eTeamSkillEffectType) {
			return EWCGABActionRes.FAIL;
		}
		if (!skillObj.isCdEnable()) {
			UnityEngine.Debug.LogWarning("autobattle try to use team skill, but it is cd time.");
			return EWCGABActionRes.FAIL;
		}
		// A skill that can be used free skips the cost check; otherwise the team must cover
		// reset_cost in costType.
		if (!skillObj.CanFreeUse()) {
			if (!skillObj.SkillMgr.Team.ResourceMgr.OperationEnough(skillObj.costType, skillObj.reset_cost)) {
				UnityEngine.Debug.LogWarning("autobattle try to use team skill, but there is not enough resources.");
				return EWCGABActionRes.FAIL;
			}
		}
		WCGActorLogic actor = _getSkillReleaseActor(_ab.Team);
		// DEFAULT, the type a config too short to set one leaves, is never cast.
		if (actor == null || skillEffectType == EWCGTeamSkillEffectType.DEFAULT) {
			return EWCGABActionRes.FAIL;
		}
		// Effect types other than INCREASE and REDUCE fall through and cast at the chosen actor's
		// center.
		if (skillEffectType == EWCGTeamSkillEffectType.INCREASE) {
			// 直接释放
		}
		else if (skillEffectType == EWCGTeamSkillEffectType.REDUCE) {
			if (actor.AI == null || actor.AI.lastTarTarget == null) {
				return EWCGABActionRes.FAIL;
			}
			actor = actor.AI.lastTarTarget;
		}
		WCGSingleton<WCGBattleInteract>.instance.UseTeamSkill(_ab.Team, skillObj, actor.CenterPos);
		return EWCGABActionRes.DONE_SUC;
	}
	/// <summary>
	/// Returns the first non-null actor in ActorMgr order for which the condition group is enabled,
	/// or null for a null team or when none matches.
	/// </summary>
	WCGActorLogic _getSkillReleaseActor(WCGBattleTeam _team) {
		if (_team == null) {
			return null;
		}
		for (int i = 0; i < _team.ActorMgr.Count; i++) {
			WCGActorLogic actor = _team.ActorMgr[i];
			if (actor == null) {
				continue;
			}
			if (WCGSingleton<WCGSingleConditionDealerMgr>.instance.IsEnable(_m_singleCondition, actor, null)) {
				return actor;
			}
		}
		return null;
	}
	public static WCGABActionUseTeamSkill read(string _infoStr) {
		WCGABActionUseTeamSkill resInfo = new WCGABActionUseTeamSkill();
        try {
			// A count of 2 keeps any later colons inside the condition group text; a string with
			// no colon only logs an error and returns the action with its fields unset.
			string[] strList = _infoStr.Split(new char[] { ':' }, 2);
			if (strList.Length < 2) {
				UnityEngine.Debug.LogError("TeamSkillEffectType not set or singleConditionGroup not set!");
			}
			else {
				resInfo._m_eTeamSkillEffectType = 
					(EWCGTeamSkillEffectType)Enum.Parse(typeof(EWCGTeamSkillEffectType),strList[0], true);
				resInfo._m_singleCondition = WCGSingleConditionGroupObj.readConditionGroupList(strList[1], 
					"WCGABActionUseTeamSkill");
			}
        } catch (Exception) {
            UnityEngine.Debug.LogError("条件配置错误 - USE_TEAM_SKILL example: team_skill_effect_type:singleConditionGroup Error Str: " + _infoStr);
            throw;
        }
        return resInfo;
	}
}
