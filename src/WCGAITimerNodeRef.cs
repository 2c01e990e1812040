/*
 * Holds one conditional step of an AI timer: a condition group from "cond" and a trigger list from
 * one or more "trigger" attributes. tiggerTimer checks the condition against the AI's actor and
 * runs the triggers only when it holds. It returns whether the step fired, which lets
 * WCGAITimerRef stop at the first step that fires. read passes no element callback, so only
 * attributes of the node are parsed.
 */
using System;
using System.Collections.Generic;

public class WCGAITimerNodeRef {
    private WCGSingleConditionGroupObj _m_lTimerConditionList;
    private List<WCGAITriggerObj> _m_lTimerTriggerList;

    public WCGAITimerNodeRef() {
    }

    //------------------------
    public bool tiggerTimer(WCGActorAI _ai, long _timeline) {
        if (_ai == null) { return false; }
        // A null condition group is handed to IsEnable as is, the same way the AI nodes do it.
        if (WCGSingleConditionDealerMgr.instance.IsEnable(_m_lTimerConditionList, _ai.actor, null, _timeline)) {
            WCGAITriggerDealerMgr.instance.dealTrigger(_m_lTimerTriggerList, null, _ai.actor, 0, _timeline);
            // Returns true once the conditions pass, regardless of what the triggers do, so the
            // owning timer stops here.
            return true;
        }
        return false;
    }

    public static WCGAITimerNodeRef read(System.Xml.XmlNode _rootNode, WCGMainAIRef _aiObj) {
        WCGAITimerNodeRef _res = new WCGAITimerNodeRef();
        XMLCommonFunc.readXML(_rootNode, _res, null, (_obj, _name, _value) => {
            if (_name.Equals("cond", StringComparison.OrdinalIgnoreCase)) {
                // The error prefix carries the AI id and the raw value into the condition parser.
                string _prefix = "timer ai 配置错误:  ai_id:" + _aiObj.aiId + "  配置内容:" + _value;
                _obj._m_lTimerConditionList = WCGSingleConditionGroupObj.readConditionGroupList(_value, _prefix);
            }
            if (_name.Equals("trigger", StringComparison.OrdinalIgnoreCase)) {
                if (_obj._m_lTimerTriggerList == null) {
                    _obj._m_lTimerTriggerList = new List<WCGAITriggerObj>();
                }
                _obj._m_lTimerTriggerList.AddRange(WCGAITriggerObj.readTriggerList(_value));
            }
        });
        return _res;
    }
}
