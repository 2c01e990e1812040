/// <summary>
/// Plays a visual effect at the target map position, after converting the position to a Unity
/// vector through the battle map.
/// </summary>
public class PosEffectPlaySfxDeal : WCGPosEffectDealer
{
    public PosEffectPlaySfxDeal()
        : base()
    {

    }

    public override EWCGPosEffectType effectType
    {
        get
        {
            return EWCGPosEffectType.PLAY_SFX;
        }
    }

    public override void DealPosEffect(WCGBattleMgr _battleMgr,
		WCGActorLogic _caster,
		DLMapPos _targetPos,
		_AWCGPosEffectInfo _effectInfo, bool _statistics,
		WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline)
    {
        WCGPosEffectPlaySfx t = _effectInfo as WCGPosEffectPlaySfx;

		

		// With a caster, the sfx id may be swapped for its skin replacement and the caster's team
		// is passed. Without a caster, the configured id is used and the team is null.
		WCGPlayTimerSfxMonoTask.dealAction(_targetPos.ToVector3(_battleMgr.Map)
										   , (_caster==null)? (t.SfxID) : (_caster.getReplaceSfxIDForSkin(t.SfxID))
										   , (_caster==null)? null : _caster.BelongTeam
										   );
	}
}
