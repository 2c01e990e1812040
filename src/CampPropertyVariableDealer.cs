using System;

public class CampPropertyVariableDealer : VariableDealer
{
    public CampPropertyVariableDealer()
      : base()
  {
  }

    #region Property Declarations

    public override EWCGVariableType VariableType
  {
        get
    {
            return EWCGVariableType.CAMP_PRO;
        }
  }

    #endregion

    public override long VariableValue(WCGActorLogic _caster, WCGActorLogic _target, _AWCGBasicVariableObj _obj, WCGEffectVariableInfo _variableInfo, long _timeline)
  {
    WCGVariableCampValue var= (WCGVariableCampValue) _obj;
    // A numeric camp id (no target, NONE) ignores caster and target and looks the faction up by CampID; an unknown id
    // gives 0.
    if (var.TargetType == EWCGEffectTargetType.NONE)
    {//特殊方式获取阵营
      WCGBattleCampInfo campInfo = _caster.BelongTeam.BattleMgr.getCampById(var.CampID);
      if (campInfo != null)
      {
        return campInfo.GetProperty(var.ValueType);
      }
      return 0;
    }
    // Otherwise the faction comes from the resolved unit's team, and a team without camp info
    // yields 0.
    WCGActorLogic ta = WCGBattleCommon.GetTarget(_caster, _target, var.TargetType);
    if (ta == null) return 0;
    if (ta.BelongTeam.campInfo == null) return 0;
    return ta.BelongTeam.campInfo.GetProperty(var.ValueType);
  }
}
