/*
 * Represents one timer of a main AI, identified by timer_id and holding timer steps read from
 * "ai_n" children in XML order. WCGMainAIRef.triggerTimer selects the timer by TimerId and calls
 * tiggerTimer. That call tries the steps in order and stops at the first one whose conditions
 * pass, so each call fires at most one step's triggers.
 */
using System;
using System.Collections.Generic;

public class WCGAITimerRef {
    /// <summary>
    /// Stays 0 when the element has no timer_id attribute.
    /// </summary>
    private long _m_lTimerId;
    private List<WCGAITimerNodeRef> _m_lTimerNodeList;


    public WCGAITimerRef() {
    }

    public long TimerId { get { return _m_lTimerId; } }

    //------------------------
    public bool tiggerTimer(WCGActorAI _ai, long _timeline) {
        // The list stays null if no ai_n child was read.
        if (_m_lTimerNodeList == null) { return false; }
        for (int _i = 0; _i < _m_lTimerNodeList.Count; ++_i) {
            // Example: with steps A, B and C where A fails and B passes, B's triggers run and C is
            // never checked.
            if (_m_lTimerNodeList[_i].tiggerTimer(_ai, _timeline)) {
                return true;
            }
        }
        return false;
    }
    public static WCGAITimerRef read(System.Xml.XmlNode _rootNode, WCGMainAIRef _aiObj) {
        WCGAITimerRef _res = new WCGAITimerRef();
        XMLCommonFunc.readXML(_rootNode, _res, (_obj, _node, _name) => {
            if (_name.Equals("ai_n", StringComparison.OrdinalIgnoreCase)) {
                WCGAITimerNodeRef _node_1 = WCGAITimerNodeRef.read(_node, _aiObj);
                if (_node_1 != null) {
                    if (_obj._m_lTimerNodeList == null) {
                        _obj._m_lTimerNodeList = new List<WCGAITimerNodeRef>();
                    }
                    _obj._m_lTimerNodeList.Add(_node_1);
                }
                return true;
            } else {
                return false;
            }
        }, (_obj, _name, _value) => {
            if (_name.Equals("timer_id", StringComparison.OrdinalIgnoreCase)) {
                // long.Parse throws on non-numeric or out-of-range text, which ends reading of
                // this timer.
                _obj._m_lTimerId = long.Parse(_value);
            }
        });
        return _res;
    }
}
