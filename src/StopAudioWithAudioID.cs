/// <summary>
/// Stops the audio entries listed in the effect info through the battle audio manager.
/// </summary>
public class StopAudioWithAudioID : EffectDealer
{
    public StopAudioWithAudioID()
        : base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.CLOSE_AUDIO;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectCloseAudio t = _effectInfo as WCGEffectCloseAudio;
        // The stop is wrapped in a lambda that captures t and is handed to a common action task,
        // so it runs when that task invokes it rather than inline.
        WCGCommonActionMonoTask.dealAction(()=> { WCGBattlePlayAudioMgr.instance.stopAudioWithAudioID(t.AudioList);  });
    }
}
