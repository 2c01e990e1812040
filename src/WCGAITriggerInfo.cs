/*
 * Implements conditional trigger trees run when an AI starts. Each node holds a condition group, a
 * trigger list and nested "init_trigger" child nodes. The static dealTrigger visits every node of
 * a list in order. Each node checks its condition, runs its triggers and then recurses into its
 * children. A failing condition therefore skips that node's whole subtree, but its siblings still
 * run. _deep is passed unchanged to every level.
 */
using System;
using System.Collections.Generic;

public class WCGAITriggerInfo {
    private WCGSingleConditionGroupObj _m_lAIConditionGroupList;
    private List<WCGAITriggerObj> _m_lTriggerList;
    private List<WCGAITriggerInfo> _m_lChildTriggerList;

    public WCGAITriggerInfo() {
    }


    //---------------------------
    public static void dealTrigger(List<WCGAITriggerInfo> _triggerList, WCGActorAI _ai, int _deep, long _timeline) {
        // A null list, as when no init_trigger was read, runs nothing.
        if (_triggerList == null) { return; }
        for (int _i = 0; _i < _triggerList.Count; ++_i) {
            _triggerList[_i].dealTrigger(_ai, _deep, _timeline);
        }
    }
    void dealTrigger(WCGActorAI _ai, int _deep, long _timeline) {
        if (!WCGSingleConditionDealerMgr.instance.IsEnable(_m_lAIConditionGroupList, _ai.actor, null, _timeline)) {
            return;
        }
        // This node's triggers run before any child's condition is checked.
        WCGAITriggerDealerMgr.instance.dealTrigger(_m_lTriggerList, null, _ai.actor, _deep, _timeline);
        dealTrigger(_m_lChildTriggerList, _ai, _deep, _timeline);
    }
    public static WCGAITriggerInfo readTriggerInfo(System.Xml.XmlNode _rootNode, WCGMainAIRef _aiObj) {
        WCGAITriggerInfo _res = new WCGAITriggerInfo();
        XMLCommonFunc.readXML(_rootNode, _res, (_obj, _node, _name) => {
            if (_name.Equals("init_trigger", StringComparison.OrdinalIgnoreCase)) {
                if (_obj._m_lChildTriggerList == null) {
                    _obj._m_lChildTriggerList = new List<WCGAITriggerInfo>();

                }
                // Each init_trigger child is read recursively, so the nesting depth follows the
                // XML.
                _obj._m_lChildTriggerList.Add(readTriggerInfo(_node, _aiObj));
                return true;
            } else {
                return false;
            }
        }, (_obj, _name, _value) => {
            if (_name.Equals("cond", StringComparison.OrdinalIgnoreCase)) {
                string _prefix = "ai 配置错误:  ai_id:" + _aiObj.aiId + "  配置内容:" + _value;
                 _obj._m_lAIConditionGroupList = WCGSingleConditionGroupObj.readConditionGroupList(_value, _prefix);
                // Returning ends handling of this attribute; names other than cond and trigger are
                // ignored.
                return;
            }
            if (_name.Equals("trigger", StringComparison.OrdinalIgnoreCase)) {
                if (_obj._m_lTriggerList == null) {
                    _obj._m_lTriggerList = new List<WCGAITriggerObj>();
                }
                _obj._m_lTriggerList.AddRange(WCGAITriggerObj.readTriggerList(_value));
                return;
            }
        });
        return _res;
    }
}
