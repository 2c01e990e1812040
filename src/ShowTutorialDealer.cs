/*
 * Shows a configured tutorial and can also pause the battle. The tutorial display is wrapped in a
 * lambda and handed to the common action task. The pause is called directly on the battle manager
 * when isPause is set, independent of when that lambda runs.
 */
using UnityEngine;

/// <summary>
/// 显示教程处理器
/// </summary>
public class ShowTutorialDealer : EffectDealer
{
    public ShowTutorialDealer() { }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SHOW_TUTORIAL;
        }
    }

    public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGEffectShowTutorial effectInfo = _effectInfo as WCGEffectShowTutorial;
        WCGCommonActionMonoTask.dealAction(() =>
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTutorial>.instance.showTutorial(effectInfo.TutorialInfo);
        });
        if (effectInfo.isPause)
        {
            _battleMgr.Pause();
        }
    }
}
