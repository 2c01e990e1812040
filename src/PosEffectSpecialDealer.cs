/// <summary>
/// Dispatches miscellaneous position effects by a special type. It either records a cached position
/// on the caster's AI or starts a new path search toward the point.
/// </summary>
public class PosEffectSpecialDealer : WCGPosEffectDealer
{
    public PosEffectSpecialDealer()
        : base()
    {

    }

    public override EWCGPosEffectType effectType
    {
        get
        {
            return EWCGPosEffectType.SPECIAL;
        }
    }

    public override void DealPosEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, DLMapPos _targetPos, _AWCGPosEffectInfo _effectInfo, bool _statistics, WCGEffectVariableInfo _variableInfo,int _deep, long _timeline)
    {
        WCGPosEffectSpecial t = _effectInfo as WCGPosEffectSpecial;
        if (t == null)
        {
            return;
        }

        switch (t.PosEffectSpecialType)
        {
            // TELEPORT and MOVEMENT do nothing here, and any unlisted type falls to default, which
            // also does nothing.
            case EWCGPosEffectSpecialType.TELEPORT:
                break;
            case EWCGPosEffectSpecialType.MOVEMENT:
                break;
            // Stores the point in the caster's AI. This is skipped when there is no caster or no
            // AI.
            case EWCGPosEffectSpecialType.RECORD_CACHE_POS:

                if(_caster!= null && _caster.AI != null)
                {
                    _caster.AI.setCachePos(_targetPos);
                }
                break;
			case EWCGPosEffectSpecialType.RECAL_PATH:
				if (_caster != null && _caster.AI != null)
				{
					// If the straight line from the caster to the point is blocked for the
					// caster's move type, no path search starts.
					if (!_battleMgr.Map.LineViewable(_caster.CenterPos, _targetPos, _caster.ActorRef.move_type))
					{//阻挡
						return;
					}
					// The search starts from the caster's current center.
					_caster.AI.ActorPath.SearchBegin(_caster.CenterPos, _targetPos, false);

				}
				break;
			default:
                break;
        }
    }
}
