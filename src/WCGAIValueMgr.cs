/*
 * Stores integer AI values keyed by idx as a list of pairs searched linearly. A key never set
 * reads as 0. setAIValue overwrites the first matching pair or appends a new one, so keys written
 * only through it stay unique. toAIInfo and fromAIInfo convert to and from protocol items;
 * fromAIInfo replaces the whole list with the received pairs exactly as given.
 */
using System.Collections.Generic;

/// <summary>
/// Mutable struct; elements read from a List are copies, which is why setAIValue replaces whole
/// elements.
/// </summary>
public struct WCGAIValue {
    public int idx;
    public int value;
    public WCGAIValue(int _idx, int _value) {
        idx = _idx;
        value = _value;
    }
}

public class WCGAIValueMgr {
    private List<WCGAIValue> _m_lAIValueList;
    public WCGAIValueMgr() {
        _m_lAIValueList = new List<WCGAIValue>();
    }


    public int getAIValue(int _idx) {
        for (int _i = 0; _i < _m_lAIValueList.Count; ++_i) {
            if (_m_lAIValueList[_i].idx == _idx) {
                return _m_lAIValueList[_i].value;
            }
        }
        // A missing key and a stored 0 both return 0.
        return 0;
    }

    public void setAIValue(int _idx, int _value) {
        for (int _i = 0; _i < _m_lAIValueList.Count; ++_i) {
            if (_m_lAIValueList[_i].idx == _idx) {
                // The element is replaced rather than edited, because assigning a field of the
                // copy the List indexer returns would not compile.
                _m_lAIValueList[_i] = new WCGAIValue(_idx, _value);
                return;
            }
        }
        _m_lAIValueList.Add(new WCGAIValue(_idx, _value));
    }


    public override string ToString() {
        List<string> _res = new List<string>();
        foreach (WCGAIValue _item in _m_lAIValueList) {
            _res.Add(_item.idx + "->" + _item.value);
        }
        // String sort gives text that does not depend on insertion order. Example: "10->1" sorts
        // before "2->5".
        _res.Sort();
        return string.Join(":", _res.ToArray());
    }

    /// <summary>
    /// Appends to _recList without clearing it first.
    /// </summary>
    public void toAIInfo(List<ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorAIValueInfo> _recList) {
        if (_recList == null) { return; }
        WCGAIValue _item;
        _item = new WCGAIValue();
        for (int _i = 0; _i < _m_lAIValueList.Count; ++_i) {
            _item = _m_lAIValueList[_i];
            ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorAIValueInfo _recItem = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorAIValueInfo();
            _recItem.setKey(_item.idx);
            _recItem.setValue(_item.value);
            _recList.Add(_recItem);
        }
    }

    public void fromAIInfo(List<ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorAIValueInfo> _data) {
        if (_data == null) { return; }
        // Clears only when data is non-null; duplicate keys in data are kept, and getAIValue
        // returns the first.
        _m_lAIValueList.Clear();
        for (int _i = 0; _i < _data.Count; ++_i) {
            ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_ActorAIValueInfo _recItem = _data[_i];
            _m_lAIValueList.Add(new WCGAIValue(_recItem.getKey(), _recItem.getValue()));
        }

    }
}
