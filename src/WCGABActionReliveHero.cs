/// <summary>
/// Instantly revives the first team hero in the RELIVE_ING state and succeeds; with no such hero it
/// fails, and read ignores its string because the action takes no parameters.
/// </summary>
public class WCGABActionReliveHero : _AWCGBasicABAction {

    public WCGABActionReliveHero() {
    }

	public override EWCGABActionType actionType { 
		get {
			return EWCGABActionType.RELIVE_HERO;
		}
	}

	public override EWCGABActionRes dealAction(WCGAutoBattle _ab) {
		for (int i = 0; i < _ab.Team.heroMgr.Count; i++) {
			if (_ab.Team.heroMgr[i].heroState == EWCGHeroState.RELIVE_ING) {
				WCGSingleton<WCGBattleInteract>.instance.ReliveHeroNow(_ab.Team.heroMgr[i], _ab.Team);
				return EWCGABActionRes.DONE_SUC;
			}
		}
		return EWCGABActionRes.FAIL;
	}

	public static WCGABActionReliveHero read(string _infoStr) {
		WCGABActionReliveHero resInfo = new WCGABActionReliveHero();
        return resInfo;
	}
}
