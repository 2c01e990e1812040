/*
 * Casts the configured hero's usable skill at a fixed map position; read takes the actor id, x and
 * z separated by colons.
 */
using System;

public class WCGABActionUseHeroSkill : _AWCGBasicABAction {
	Int64 _m_actorId;
	Int32 _m_mapPosX;
	Int32 _m_mapPosZ;

    public WCGABActionUseHeroSkill() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.USE_HERO_SKILL;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		WCGActorHeroMgr.WCGActorHeroInfo heroInfo = _ab.Team.heroMgr.getActorHeroInfo(_m_actorId);
		if (heroInfo == null || heroInfo.actorLogic == null) {
			return EWCGABActionRes.FAIL;
		}
		// A null skill info fails the action so nothing is cast; the configured position is passed
		// on as it is, without any range check.
		WCGActorUseSkillInfo useInfo = heroInfo.actorLogic.SkillMgr.getCanUseSkillInfo();
		if (useInfo == null) {
			return EWCGABActionRes.FAIL;
		}
		WCGSingleton<WCGBattleInteract>.instance.UseHeroSkill(_ab.Team, useInfo, _m_mapPosX, _m_mapPosZ);
		return EWCGABActionRes.DONE_SUC;
	}

	public static WCGABActionUseHeroSkill read(string _infoStr) {
		WCGABActionUseHeroSkill resInfo = new WCGABActionUseHeroSkill();
        try {
			string[] paraStr = _infoStr.Split(':');
            // Fields after the third are ignored; with fewer than three, the index throws and the
            // exception is logged and rethrown.
            resInfo._m_actorId = Int64.Parse(paraStr[0]);
            resInfo._m_mapPosX = Int32.Parse(paraStr[1]);
            resInfo._m_mapPosZ = Int32.Parse(paraStr[2]);
        } catch (Exception) {
            UnityEngine.Debug.LogError("条件配置错误 - USE_HERO_SKILL example: act_id:map_x:map_z Error Str: " + _infoStr);
            throw;
        }
        return resInfo;
	}
}
