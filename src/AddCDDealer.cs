/// <summary>
/// Handles the add-cooldown effect. It adds a configured base time plus a computed variable amount
/// to one cooldown group in the effect target's skill manager.
/// </summary>
public class AddCDDealer : EffectDealer
{
    public AddCDDealer()
        :base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.ADD_CD;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGEffectAddCD t = _effectInfo as WCGEffectAddCD;

        // The variable part is evaluated against caster and target rather than effectTarget, so
        // the actor that owns the cooldown and the actors used by the formula can differ.
        effectTarget.SkillMgr.addCD(t.CDGroupID, t.CDTime + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, t.TimeVariable, _variableInfo, _timeline));
    }
}
