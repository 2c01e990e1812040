/*
 * Makes each team hero that has a usable skill cast it at a target picked by that skill's target
 * info with the hero's AI, so several heroes may cast in one call. The action succeeds if at least
 * one hero cast.
 */
using System;

public class WCGABActionUseHeroSkillAvailable : _AWCGBasicABAction {
	bool isRelease;
    public WCGABActionUseHeroSkillAvailable() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.USE_HERO_SKILL_AVAILABLE;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		// isRelease is a field that persists between calls, so it is reset at the start of each
		// one.
		isRelease = false;
		for(int i=0; i<_ab.Team.heroMgr.Count; ++i)
		{
			WCGActorHeroMgr.WCGActorHeroInfo heroInfo = _ab.Team.heroMgr[i];
			// A hero without a logic or usable skill is skipped; the remaining heroes still get
			// their turn.
			if (heroInfo.actorLogic == null) {
				continue;
			}
			WCGActorUseSkillInfo useInfo = heroInfo.actorLogic.SkillMgr.getCanUseSkillInfo();
			if (useInfo == null) {
				continue;
			}
			// A null target means this hero has no valid target, and its skill is not cast.
			_AWCGAIBasicTarInfo tarInfo = useInfo.heroSkillTarInfo.selectTar(heroInfo.actorLogic.AI, 0);
			if (tarInfo != null) {
				WCGSingleton<WCGBattleInteract>.instance.UseHeroSkill(_ab.Team, useInfo, tarInfo.tarPos);
				isRelease = true;
			}
		}
		if(isRelease)
			return EWCGABActionRes.DONE_SUC;
		else
			return EWCGABActionRes.FAIL;
	}

	public static WCGABActionUseHeroSkillAvailable read(string _infoStr) {
		WCGABActionUseHeroSkillAvailable resInfo = new WCGABActionUseHeroSkillAvailable();
        try {
        } catch (Exception) {
            UnityEngine.Debug.LogError("条件配置错误 - USE_HERO_SKILL_AVAILABLE example: act_id:map_x:map_z Error Str: " + _infoStr);
            throw;
        }
        return resInfo;
	}
}
