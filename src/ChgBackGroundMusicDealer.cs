/*
 * Switches the battle background music to the track index set in the effect config. The audio call
 * is wrapped in a lambda and handed to WCGCommonActionMonoTask.dealAction instead of being made
 * directly here. Caster, targets and variable info are not used.
 */
using UnityEngine;

/// <summary>
/// 设定战场背景音乐播放
/// </summary>
public class ChgBackGroundMusicDealer : EffectDealer
{
    public ChgBackGroundMusicDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.CHG_BK_MUSIC;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectChgBackGroundMusic effectInfo = _effectInfo as WCGEffectChgBackGroundMusic;
        // The lambda captures effectInfo, so TargetMusicIndex is read when the action runs, not
        // when it is handed over.
        WCGCommonActionMonoTask.dealAction(() => 
        {
            WCGBattlePlayAudioMgr.instance.playBackgroundMusic(effectInfo.TargetMusicIndex);
        });
    }
}
