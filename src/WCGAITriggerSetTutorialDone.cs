/*
 * Exposes the base class's id list as the tutorial ids to mark done; read hands a new instance,
 * the text and the list's name to _read.
 */
using System.Collections.Generic;

/// <summary>
/// 设置教程完成. Text: tutorialId:tutorialId...
/// </summary>
public class WCGAITriggerSetTutorialDone : _AWCGIdListAITrigger
{
    public List<long> tutorialIdList
    {
        get { return _m_lIdList; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.SET_TUTORIAL_DONE; }
    }

    public static WCGAITriggerSetTutorialDone read(string _str)
    {
        return _read(new WCGAITriggerSetTutorialDone(), _str, "tutorialIdList");
    }
}
