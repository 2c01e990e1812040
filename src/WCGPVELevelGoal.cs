/// <summary>
/// Wraps one battle task id and, while being constructed, translates its task reference's
/// description with its arguments; if the reference is missing, desc stays null.
/// </summary>
public class WCGPVELevelGoal {
    private long _m_lBattleTaskId;
    private string _m_sDesc;

    public WCGPVELevelGoal(long _battleTaskId) {
        _m_lBattleTaskId = _battleTaskId;
        WCGBattleTaskRefObj battleTaskRef = WCGSingleton<WCGRefCoreMgr>.instance.battleTaskMap.getRef(_m_lBattleTaskId);
        if (battleTaskRef != null) {
            _m_sDesc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(battleTaskRef.desc,battleTaskRef.desc_args.ToArray());
        }

    }

    public long battleTaskId {
        get {
            return _m_lBattleTaskId;
        }
    }

    public string desc {
        get { return _m_sDesc; }
    }
}
