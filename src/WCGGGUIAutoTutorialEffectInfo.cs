using System;
using System.Collections.Generic;

/// <summary>
/// One entry of an auto tutorial effect button: the effects (tutorialEffectStr, as
/// WCGTutorialEffectSerializeInfo.readEffectList reads) run when the condition (conditionStr)
/// holds. Both are read once, on first use.
/// </summary>
[Serializable]
public class WCGGGUIAutoTutorialEffectInfo
{
    public string conditionStr;
    public string tutorialEffectStr;

    // 缓存
    private bool _m_bIsInited = false;
    private WCGTutorialConditionGroupObj _m_cgCondition;
    private List<WCGTutorialEffectSerializeInfo> _m_lTutorialEffectList;

    public WCGTutorialConditionGroupObj condition
    {
        get
        {
            _init();
            return _m_cgCondition;
        }
    }

    public List<WCGTutorialEffectSerializeInfo> tutorialEffectList
    {
        get
        {
            _init();
            return _m_lTutorialEffectList;
        }
    }

    protected void _init()
    {
        if (_m_bIsInited)
            return;

        _m_cgCondition = WCGTutorialConditionGroupObj.readConditionGroupList(conditionStr, "autoEff");
        _m_lTutorialEffectList = WCGTutorialEffectSerializeInfo.readEffectList(tutorialEffectStr);
        _m_bIsInited = true;
    }
}
