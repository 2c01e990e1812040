using UnityEngine;
using GarvaFen;

/// <summary>
/// AI触发 - 播放声音
/// </summary>
public class WCGAITriggerDealerSoundPlay : AITriggerDealer
{
    /// <summary>
    /// 触发器类型
    /// </summary>
    public override EWCGAITriggerType TriggerType
    {
        get
        {
            return EWCGAITriggerType.SOUND_PLAY;
        }
    }

    /// <summary>
    /// 处理AI触发
    /// </summary>
    /// <param name="_actor">actor实例</param>
    /// <param name="_trigger">AI触发基类</param>
    /// <param name="_variableInfo">变量公式数据</param>
    /// <param name="_deep">层数</param>
    /// <param name="_timeline">时间线</param>
    public override void dealTrigger(WCGActorLogic _actor, _AWCGBasicAITrigger _trigger, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
    {
        WCGAITriggerSoundPlay trigger = _trigger as WCGAITriggerSoundPlay;

        // Plays at the actor's view position using its skin data; the second argument is passed as
        // null.
        WCGPlayAudioMonoTask.dealAction(trigger.AudioIDList, null, _actor.ViewPos, _actor.SkinPropertyInfo);
    }
}
