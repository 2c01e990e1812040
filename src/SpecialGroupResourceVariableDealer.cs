/// <summary>
/// Returns one resource value from the team whose group id is configured, found through the
/// caster's battle manager.
/// </summary>
public class SpecialGroupResourceVariableDealer : VariableDealer
{
    public SpecialGroupResourceVariableDealer() : base()
    {
    }

    #region Property Declarations

    public override EWCGVariableType VariableType
    {
        get
        {
            return EWCGVariableType.SPE_GROUP_RES;
        }
    }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
    {
        WCGVariableTeamRes var = (WCGVariableTeamRes)_obj;
        // The target is never used, and the caster only supplies the battle manager.
        WCGBattleTeam ta = _caster.BelongTeam.BattleMgr.GetTeam(var.groupId);
        // An unknown groupId gives 0.
        if (ta == null) return 0;
        return ta.ResourceMgr.GetValue(var.valueType);
    }
}
