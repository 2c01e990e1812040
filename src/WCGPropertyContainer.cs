/*
 * Holds one long value per EWCGPropertyType, indexed by the enum's integer value, and every value
 * starts at zero. Each change made by this class's methods passes through setValue, which writes
 * the slot and reports the changed type to the change recorder when one has been attached through
 * _setChgRecorder. The add and remove helpers apply a modifier's entries to the current values as
 * additions or subtractions, optionally multiplied by a stack count. Removing with the same
 * modifier and count undoes an earlier add.
 */
using UnityEngine;
using GarvaFen;

using System.Collections.Generic;

public class WCGPropertyContainer {

    private List<long> _m_lPropertyValueList;
    private WCGPropertyChgRecorder _m_crChgRecorder;

    public WCGPropertyContainer() {
        // The list is sized from the enum's member count, so indexing by (int)type works only for
        // values from 0 to count-1, and any other value throws.
        int propertyCount = ALCommon.getEnumCount(typeof(EWCGPropertyType));
        _m_lPropertyValueList = new List<long>(propertyCount);
        for (int i = 0; i < propertyCount; ++i) {
            _m_lPropertyValueList.Add(0);
        }

        _m_crChgRecorder = null;
    }

    /// <summary>
    /// Returns the live list, so writes made through it skip the change recorder.
    /// </summary>
    public List<long> PropertyValueList {
        get { return _m_lPropertyValueList; }
    }

    /// <summary>
    /// 记录器内部使用. 设置具体的属性容器.
    /// </summary>
    /// <param name="_recorder"></param>
    protected internal void _setChgRecorder(WCGPropertyChgRecorder _recorder) {
        _m_crChgRecorder = _recorder;
    }
    
    public long getValue(int _type) {
        return _m_lPropertyValueList[_type];
    }

    public long getValue(EWCGPropertyType _type) {
        return _m_lPropertyValueList[(int)_type];
    }

    public void setValue(int _type, long _value) {
        _m_lPropertyValueList[_type] = _value;

        if (_m_crChgRecorder != null) {
            // Only the type is reported, not the old or new value.
            _m_crChgRecorder.addPropertyChg((EWCGPropertyType)_type);
        }
    }

    public void setValue(EWCGPropertyType _type, long _value) {
        _m_lPropertyValueList[(int)_type] = _value;

        if (_m_crChgRecorder != null) {
            _m_crChgRecorder.addPropertyChg(_type);
        }
    }

    public void chgValue(EWCGPropertyType _type, long _chgValue) {
        // A zero change returns early, so no change is reported to the recorder.
        if (_chgValue == 0) {
            return;
        }

        this.setValue(_type, _m_lPropertyValueList[(int)_type] + _chgValue);
    }

    public void addValue(WCGPropertyInfoObj _infoObj) {
        if (_infoObj == null) {
            return;
        }

        this.setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] + _infoObj.value);
    }

    public void addValue(WCGPropertyInfoObj _infoObj, int _stackNum) {
        if (_infoObj == null) {
            return;
        }

        // For example, an entry value of 5 with a stack count of 3 adds 15 to the slot.
        this.setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] + _infoObj.value * _stackNum);
    }

    public void removeValue(WCGPropertyInfoObj _infoObj) {
        if (_infoObj == null) {
            return;
        }

        this.setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] - _infoObj.value);
    }

    public void removeValue(WCGPropertyInfoObj _infoObj, int _stackNum) {
        if (_infoObj == null) {
            return;
        }

        this.setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] - _infoObj.value * _stackNum);
    }

    public void addModifier(WCGPropertyModifier _modifier) {
        if (_modifier == null) {
            return;
        }

        for (int i = 0; i < _modifier.propertyObjList.Count; ++i) {
            this.addValue(_modifier.propertyObjList[i]);
        }
    }
    
    public void removeModifier(WCGPropertyModifier _modifier) {
        if (_modifier == null) {
            return;
        }

        for (int i = 0; i < _modifier.propertyObjList.Count; ++i) {
            this.removeValue(_modifier.propertyObjList[i]);
        }
    }

    public void addModifier(WCGPropertyModifier _modifier, int _stackNum) {
        if (_modifier == null || _stackNum == 0) {
            return;
        }

        // A count of 1 uses the plain per-entry path, and a zero count was already skipped above;
        // a negative count flips the direction, because value times count turns negative.
        if (_stackNum == 1) {
            this.addModifier(_modifier);
            return;
        }

        for (int i = 0; i < _modifier.propertyObjList.Count; ++i) {
            this.addValue(_modifier.propertyObjList[i], _stackNum);
        }
    }

    public void removeModifier(WCGPropertyModifier _modifier, int _stackNum) {
        if (_modifier == null || _stackNum == 0) {
            return;
        }

        if (_stackNum == 1) {
            this.removeModifier(_modifier);
            return;
        }

        // Subtracts value times count for each entry, which reverses addModifier called with the
        // same count.
        for (int i = 0; i < _modifier.propertyObjList.Count; ++i) {
            this.removeValue(_modifier.propertyObjList[i], _stackNum);
        }
    }
}
