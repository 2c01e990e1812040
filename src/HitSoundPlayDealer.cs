/*
 * Plays one hit sound at the effect target's view position. The hit audio manager picks the sound
 * id from the pairing of the effect's hit material type with the target actor's body material
 * type. A null effect target plays nothing.
 */
using UnityEngine;

/// <summary>
/// 受击音效播放处理。
/// </summary>
public class HitSoundPlayDealer : EffectDealer
{
    public HitSoundPlayDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.HIT_SOUND_PLAY;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic _effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        if (null == _effectTarget)
        {
            return;
        }

        WCGEffectHitSoundPlay effect = _effectInfo as WCGEffectHitSoundPlay;

        WCGBattlePlayOneAudioMonoTask.dealAction(WCGHitAudioMgr.instance.getDefenceAudioId(effect.HitMaterialType, _effectTarget.ActorRef.body_material_Type), null, _effectTarget.ViewPos);
    }
}
