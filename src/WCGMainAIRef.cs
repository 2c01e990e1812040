/*
 * Holds one AI configuration read from an XML string: top-level "ai_n" node trees, "ai_t" timers
 * and "init_trigger" trees. During read it hands out node serials through makeNodeSerialize.
 * initAI runs the init trigger trees. dealAI makes one decision: a valid taunt target overrides
 * everything, then forced walking, then the top-level nodes in order until one succeeds.
 * triggerTimer dispatches by timer id, and findNode searches every tree by serial.
 */
using System;
using System.Collections.Generic;

public class WCGMainAIRef {
    private long _m_lAiId;

    private List<WCGAITriggerInfo> _m_lAIInitTriggerList;
    private List<WCGAINodeRef> _m_lAINodeList;
    private List<WCGAITimerRef> _m_lAITimerList;
    /// <summary>
    /// Starts at 1, so no node gets serial 0 from this counter.
    /// </summary>
    private int _m_iAINodeSerializeMaker;

    public WCGMainAIRef(long _aiId) {
        _m_lAiId = _aiId;
        _m_lAIInitTriggerList = null;
        _m_lAINodeList = null;
        _m_lAITimerList = null;
        _m_iAINodeSerializeMaker = 1;
    }

    //--------------------
    public long aiId { get { return _m_lAiId; } }

    /// <summary>
    /// The getter has a side effect: each read returns the current value and then increments it.
    /// Example: the first read gives 1 and the next gives 2.
    /// </summary>
    public int makeNodeSerialize { get { return _m_iAINodeSerializeMaker++; } }

    //-----------------
    public void initAI(WCGActorAI _ai, long _timeline) {
        WCGAITriggerInfo.dealTrigger(_m_lAIInitTriggerList, _ai, 0, _timeline);
    }
    /// <summary>
    /// Checks each top-level node's serial and then its subtree, so the first pre-order match is
    /// returned.
    /// </summary>
    public WCGAINodeRef findNode(int _serialize) {
        if (_m_lAINodeList == null) { return null; }
        WCGAINodeRef _res = null;
        for (int _i = 0; _i < _m_lAINodeList.Count; ++_i) {
            _res = _m_lAINodeList[_i];
            if (_res == null) { continue; }
            if (_res.serialize == _serialize) { return _res; }
            _res = _res.findChildNode(_serialize);
            if (_res != null) { return _res; }
        }
        return null;
    }
    public bool dealAI(WCGActorAI _ai, long _timeline) {
        if (_ai == null) { return false; }

        // An enabled taunt target replaces the whole tree: the actor's attack skill goes through
        // dealSkillAction_CD, and any result but FAIL counts as handled. A disabled taunt target
        // falls through to the normal logic.
        if (_ai.tauntTarget != null) {
            _AWCGAIBasicTarInfo _tar = new WCGAITarAllInfoInstance(_ai.tauntTarget);
            if (_tar.enable()) {
                EWCGAIActionRes _res = WCGAIActionSkillCD.dealSkillAction_CD(_tar, _ai, _ai.actor.ActorLevel.attackSkillId, -1, 0, _timeline);
                return _res != EWCGAIActionRes.FAIL;
            }
        }
        // While forceWalkCount is positive, the AI only follows its main path and skips all nodes.
        // This is checked after the taunt, so the taunt takes precedence.
        if (_ai.actor.BuffMgr.forceWalkCount > 0) {
            _ai.ActorPath.MoveMainPath(_timeline);
            return true;
        }
        if (_m_lAINodeList == null) { return false; }
        WCGAINodeRef _node = null;
        for (int _i = 0; _i < _m_lAINodeList.Count; ++_i) {
            _node = _m_lAINodeList[_i];
            if (_node == null) { continue; }
            // The first top-level node that succeeds ends the decision, and later nodes are not
            // tried.
            if (_node.dealAI(_ai, _timeline)) { return true; }
        }
        return false;

    }
    public bool triggerTimer(WCGActorAI _ai, long _timerId, long _timeline) {
        if (_m_lAITimerList == null) { return false; }
        WCGAITimerRef _timer = null;
        for (int _i = 0; _i < _m_lAITimerList.Count; ++_i) {
            _timer = _m_lAITimerList[_i];
            // Only the first timer with a matching id is run, and its result is returned; later
            // timers with the same id are never reached.
            if (_timer.TimerId == _timerId) {
                return _timer.tiggerTimer(_ai, _timeline);
            }
        }
        return false;
    }
    public static WCGMainAIRef read(string _xmlStr, long _aiId) {
        WCGMainAIRef _aiObj = new WCGMainAIRef(_aiId);
        // The attribute callback is empty, so attributes on the root element are ignored.
        XMLCommonFunc.readXML(_xmlStr, _aiObj, (_obj, _node, _name) => {
            if (_name.Equals("ai_n", StringComparison.OrdinalIgnoreCase)) {
                // Nodes take serials from this object as they are read, so serials follow document
                // pre-order across all trees.
                WCGAINodeRef _node_1 = WCGAINodeRef.read(_node, _aiObj);
                if (_node_1 != null) {
                    if (_obj._m_lAINodeList == null) {
                        _obj._m_lAINodeList = new List<WCGAINodeRef>();
                    }
                    _obj._m_lAINodeList.Add(_node_1);
                }
                return true;

            } else if (_name.Equals("ai_t", StringComparison.OrdinalIgnoreCase)) {
                // A timer is added to the list only when read returns one, so triggerTimer never
                // reads a null entry's TimerId.
                WCGAITimerRef _node_1 = WCGAITimerRef.read(_node, _aiObj);
                if (_obj._m_lAITimerList == null) {
                    _obj._m_lAITimerList = new List<WCGAITimerRef>();
                }
                if (_node_1 != null) {
                    _obj._m_lAITimerList.Add(_node_1);
                }
                return true;

            } else if (_name.Equals("init_trigger", StringComparison.OrdinalIgnoreCase)) {
                if (_obj._m_lAIInitTriggerList == null) {
                    _obj._m_lAIInitTriggerList = new List<WCGAITriggerInfo>();
                }
                // Init trees run in document order when initAI is called.
                _obj._m_lAIInitTriggerList.Add(WCGAITriggerInfo.readTriggerInfo(_node, _aiObj));
                return true;
            } else {
                return false;
            }
        }, (_obj, _name, _value) => {
        });
        return _aiObj;
    }
}
