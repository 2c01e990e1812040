/*
 * Exposes the base class's id list as the effect ids run on the actor itself; read hands a new
 * instance, the text and the list's name to _read.
 */
using System.Collections.Generic;

/// <summary>
/// 对自身执行效果id列表. Text: effectId:effectId...
/// </summary>
public class WCGAITriggerSelfTrigger : _AWCGIdListAITrigger
{
    public List<long> EffectList
    {
        get { return _m_lIdList; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SELF_TRIGGER; }
    }

    public static WCGAITriggerSelfTrigger read(string _str)
    {
        return _read(new WCGAITriggerSelfTrigger(), _str, "EffectList");
    }
}
