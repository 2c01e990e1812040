/*
 * A tutorial button whose click hands the component to WCGSubPrefabMgr.DealEffect, where the
 * handler can read the parsed effect list, the click condition and noticeTxt. Both parsed values
 * come from one lazy _init. The first read of either property parses tutorialEffectStr and
 * clickConditionStr together, and later string edits are ignored.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGUIMonoTutorialEffectBtn : _AALBasicUIWndMono
{
    public GameObject Btn;
    public string tutorialEffectStr;
    public string clickConditionStr;
    public string noticeTxt;

    // 缓存
    private bool _m_bIsInited = false;
    private List<WCGTutorialEffectSerializeInfo> _m_lTutorialEffectList;
    private WCGTutorialConditionGroupObj _m_lClickCondition;

    public List<WCGTutorialEffectSerializeInfo> tutorialEffectList
    {
        get
        {
            if (_m_bIsInited)
                return _m_lTutorialEffectList;

            _init();
            return _m_lTutorialEffectList;
        }
    }

    public WCGTutorialConditionGroupObj clickCondition
    {
        get
        {
            if (_m_bIsInited)
                return _m_lClickCondition;

            _init();
            return _m_lClickCondition;
        }
    }

    protected void _init()
    {
        _m_lTutorialEffectList = WCGTutorialEffectSerializeInfo.readEffectList(tutorialEffectStr);
        _m_lClickCondition = WCGTutorialConditionGroupObj.readConditionGroupList(clickConditionStr, "custB");

        // The flag is set only after both parses return, so both fields are filled before either
        // property serves a cached value.
        _m_bIsInited = true;
    }

    void Start()
    {
        // The click is bound in Start, so clicks before Start do not reach the manager.
        ALUGUICommon.combineBtnClick(Btn, _onClickBtn);
    }

    protected void _onClickBtn(GameObject _go)
    {
        WCGSingleton<WCGSubPrefabMgr>.instance.DealEffect(this);
    }

}
