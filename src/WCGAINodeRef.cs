/*
 * Parses and runs one node of an AI decision tree. read builds a node from XML: it takes a serial
 * from the owning WCGMainAIRef, reads nested "ai_n" children recursively, and fills in the
 * condition, target selector, action and trigger lists from attributes. dealAI fires pre-triggers
 * and then checks conditions. It tries the children in order, and the first success ends the call;
 * if none succeeds, it picks a target and runs this node's own action. findChildNode searches the
 * subtree depth-first by serial.
 */
using System;
using System.Collections.Generic;

public class WCGAINodeRef {
    /// <summary>
    /// Serial drawn from WCGMainAIRef.makeNodeSerialize when the node is read; findNode and
    /// findChildNode look nodes up by it.
    /// </summary>
    private int _m_iSerialize;

    /// <summary>
    /// Stays null when the element has no cond attribute; it is passed to IsEnable as is.
    /// </summary>
    private WCGSingleConditionGroupObj _m_lAIConditionGroupList;
    private _AWCGBasicAITar _m_atTarInfo;
    private _AWCGBasicAIAction _m_aaActionInfo;
    //本行为开始时触发
    private List<WCGAITriggerObj> _m_lActionPreTriggerList;
    //本行为完全结束后触发
    private List<WCGAITriggerObj> _m_lActionDoneTriggerList;

    /// <summary>
    /// Children in XML order; null until the first ai_n child is read.
    /// </summary>
    private List<WCGAINodeRef> _m_lChildNodeList;

    public WCGAINodeRef(int _serialize) {
        _m_iSerialize = _serialize;
        _m_lAIConditionGroupList = null;
        _m_atTarInfo = null;
        _m_aaActionInfo = null;
        _m_lActionPreTriggerList = null;
        _m_lActionDoneTriggerList = null;
        _m_lChildNodeList = null;
    }

    public int serialize { get { return _m_iSerialize; } }

    public _AWCGBasicAITar tarInfo { get { return _m_atTarInfo; } }

    //----------------------
    public WCGAINodeRef findChildNode(int _serialize) {
        // Pre-order depth-first search that never compares this node's own serial, so callers such
        // as findNode check it first.
        if (_m_lChildNodeList != null) {
            WCGAINodeRef _child = null;
            for (int _i = 0; _i < _m_lChildNodeList.Count; ++_i) {
                _child = _m_lChildNodeList[_i];
                if (_child == null) { continue; }
                if (_child.serialize == _serialize) { return _child; }
                _child = _child.findChildNode(_serialize);
                if (_child != null) { return _child; }
            }
        }
        return null;
    }
    public bool dealAI(WCGActorAI _ai, long _timeline) {
        if (_ai == null) { return false; }
        // Pre-triggers run before the condition check, so they fire on every evaluation, even when
        // the conditions then fail.
        WCGAITriggerDealerMgr.instance.dealTrigger(_m_lActionPreTriggerList, null, _ai.actor, 0, _timeline);
        if (!WCGSingleConditionDealerMgr.instance.IsEnable(_m_lAIConditionGroupList, _ai.actor, null, _timeline)) { return false; }

        // Children take priority over this node's action. Example: if child A returns false and
        // child B returns true, the call returns true and this node's action never runs.
        if (_m_lChildNodeList != null) {
            WCGAINodeRef _child = null;
            for (int _i = 0; _i < _m_lChildNodeList.Count; ++_i) {
                _child = _m_lChildNodeList[_i];
                if (_child == null) { continue; }
                if (_child.dealAI(_ai, _timeline)) { return true; }
            }
        }
        // A node with no action only groups children; once they all fail it returns false and the
        // parent moves on to its next sibling.
        if (_m_aaActionInfo == null) {
            return false;
        }
        _AWCGAIBasicTarInfo _tarInfo = null;
        if (_m_atTarInfo == null) {
            UnityEngine.Debug.LogError("目标选取配置错误,取到的目标信息为空");
            return false;
        }
        // The AI's prior target is used when this selector accepts it; only otherwise does
        // selectTar pick a fresh one.
        if (_ai.priorTarTarget != null && _m_atTarInfo.judgeTarEnable(_ai.priorTarTarget, _ai, _timeline)) {
            _tarInfo = new WCGAITarAllInfoInstance(_ai.priorTarTarget);

        }
        if (_tarInfo == null) {
            _tarInfo = _m_atTarInfo.selectTar(_ai, _timeline);
        }
        if (_tarInfo == null) { return false; }

        // When the selector's InheritB flag is set, the chosen target and this node are stored on
        // the AI.
        if (_m_atTarInfo.InheritB) {
            _ai.setLastTarTarget(_tarInfo.tarInstance, this);
        }
        EWCGAIActionRes _res = _m_aaActionInfo.dealAction(_tarInfo, _ai, 0, _timeline);

        // DEAL_SUC counts as success without done-triggers; only DONE_SUC fires them; any other
        // result returns false so the parent tries the next sibling.
        if (_res == EWCGAIActionRes.DEAL_SUC) { return true; }
        if (_res == EWCGAIActionRes.DONE_SUC) {
            WCGAITriggerDealerMgr.instance.dealTrigger(_m_lActionDoneTriggerList, null, _ai.actor, 0, _timeline);
            return true;
        }
        return false;
    }
    public static WCGAINodeRef read(System.Xml.XmlNode _rootNode, WCGMainAIRef _aiObj) {
        // The serial is taken before any children are read, so a parent always gets a lower serial
        // than its descendants. Example: a first top-level node gets 1 and its first child gets 2.
        WCGAINodeRef _res = new WCGAINodeRef(_aiObj.makeNodeSerialize);
        // Only ai_n child elements are handled, and they return true; any other element name
        // returns false from this callback.
        XMLCommonFunc.readXML(_rootNode, _res, (_obj, _node, _name) => {
            if (_name.Equals("ai_n", StringComparison.OrdinalIgnoreCase)) {
                WCGAINodeRef _tempNode = read(_node, _aiObj);
                if (_tempNode != null) {
                    if (_obj._m_lChildNodeList == null) {
                        _obj._m_lChildNodeList = new List<WCGAINodeRef>();
                    }
                    _obj._m_lChildNodeList.Add(_tempNode);
                }
            } else {
                return false;
            }
            return true;
        }, (_obj, _name, _value) => {
            if (_name.Equals("cond", StringComparison.OrdinalIgnoreCase)) {
                string _prefix = "ai 配置错误:  ai_id:" + _aiObj.aiId + "  配置内容:" + _value;
                _obj._m_lAIConditionGroupList = WCGSingleConditionGroupObj.readConditionGroupList(_value, _prefix);

            } else if (_name.Equals("tar", StringComparison.OrdinalIgnoreCase)) {
                // The eight tar attribute names map onto readAITar's three flags: "_a" clears the
                // first flag, "_b" clears the second and "_o" sets the third. Plain "tar" is
                // (true, true, false). If several tar forms appear, the last one read wins.
                _obj._m_atTarInfo = _AWCGBasicAITar.readAITar(_value, true, true, false);

            } else if (_name.Equals("tar_a", StringComparison.OrdinalIgnoreCase)) {
                _obj._m_atTarInfo = _AWCGBasicAITar.readAITar(_value, false, true, false);

            } else if (_name.Equals("tar_b", StringComparison.OrdinalIgnoreCase)) {
                _obj._m_atTarInfo = _AWCGBasicAITar.readAITar(_value, true, false, false);

            } else if (_name.Equals("tar_a_b", StringComparison.OrdinalIgnoreCase)) {
                _obj._m_atTarInfo = _AWCGBasicAITar.readAITar(_value, false, false, false);

            } else if (_name.Equals("tar_o", StringComparison.OrdinalIgnoreCase)) {
                _obj._m_atTarInfo = _AWCGBasicAITar.readAITar(_value, true, true, true);

            } else if (_name.Equals("tar_a_o", StringComparison.OrdinalIgnoreCase)) {
                _obj._m_atTarInfo = _AWCGBasicAITar.readAITar(_value, false, true, true);

            } else if (_name.Equals("tar_b_o", StringComparison.OrdinalIgnoreCase)) {
                _obj._m_atTarInfo = _AWCGBasicAITar.readAITar(_value, true, false, true);

            } else if (_name.Equals("tar_a_b_o", StringComparison.OrdinalIgnoreCase)) {
                _obj._m_atTarInfo = _AWCGBasicAITar.readAITar(_value, false, false, true);

            } else if (_name.Equals("action", StringComparison.OrdinalIgnoreCase)) {
                _obj._m_aaActionInfo = _AWCGBasicAIAction.readAIAction(_value);

            } else if (_name.Equals("pre_trigger", StringComparison.OrdinalIgnoreCase)) {
                // Created lazily, so the list stays null when no pre_trigger attribute is present.
                if (_obj._m_lActionPreTriggerList == null) {
                    _obj._m_lActionPreTriggerList = new List<WCGAITriggerObj>();
                }
                _obj._m_lActionPreTriggerList.AddRange(WCGAITriggerObj.readTriggerList(_value));
            } else if (_name.Equals("done_trigger", StringComparison.OrdinalIgnoreCase)) {
                if (_obj._m_lActionDoneTriggerList == null) {
                    _obj._m_lActionDoneTriggerList = new List<WCGAITriggerObj>();
                }
                _obj._m_lActionDoneTriggerList.AddRange(WCGAITriggerObj.readTriggerList(_value));
            }
        });


        return _res;
    }
}
