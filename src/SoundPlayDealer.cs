/*
 * Plays the configured list of audio ids at the effect target's view position, passing the
 * target's SkinPropertyInfo along to the audio task. A null effect target plays nothing.
 */
using UnityEngine;

/// <summary>
/// 音效播放处理。
/// </summary>
public class SoundPlayDealer : EffectDealer
{
    public SoundPlayDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SOUND_PLAY;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic _effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        if (null == _effectTarget)
        {
            return;
        }

        WCGEffectSoundPlay effect = _effectInfo as WCGEffectSoundPlay;

        WCGBattlePlayAudioMonoTask.dealAction(effect.AudioIDList, null, _effectTarget.ViewPos, _effectTarget.SkinPropertyInfo);
    }
}
