/*
 * Stores one long per EWCGCampPropertyType, indexed by the enum's integer value, all starting at
 * zero. Every write ends in setValue, whether it is a direct set, a signed change, or the adding
 * or removing of an entry or a whole modifier. setValue overwrites the slot and then tells the
 * optional change recorder which type changed. Modifiers apply each entry of propertyObjList,
 * optionally multiplied by a stack count. Removal subtracts the same amounts, so adding then
 * removing an unchanged modifier with the same count restores the values.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 阵营属性容器
/// </summary>
public class WCGCampPropertyContainer {
    /// <summary>
    /// 阵营属性数值
    /// </summary>
    private List<long> _m_lPropertyValueList;
    private WCGCampPropertyChgRecorder _m_crChgRecorder;

    public WCGCampPropertyContainer() {
        // The list gets one slot per enum member, so a type whose integer value lies outside 0 to
        // count minus 1 throws on access.
        int _campPropertyTypeNum = ALCommon.getEnumCount(typeof(EWCGCampPropertyType));
        _m_lPropertyValueList = new List<long>(_campPropertyTypeNum);
        for(int i = 0; i < _campPropertyTypeNum; ++i) {
            _m_lPropertyValueList.Add(0);
        }

        _m_crChgRecorder = null;
    }

    /// <summary>
    /// 设置属性记录器
    /// </summary>
    /// <param name="_recorder"></param>
    protected internal void _setChgRecorder(WCGCampPropertyChgRecorder _recorder) {
        // A null recorder turns change notifications off.
        _m_crChgRecorder = _recorder;
    }

    /// <summary>
    /// 获得阵营属性值
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public long getValue(int _type) {
        return _m_lPropertyValueList[_type];
    }
    public long getValue(EWCGCampPropertyType _type) {
        return _m_lPropertyValueList[(int)_type];
    }

    /// <summary>
    /// 设置单一阵营属性值
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_value"></param>
    public void setValue(int _type, long _value) {
        // The recorder is notified even when the new value equals the old one.
        _m_lPropertyValueList[_type] = _value;

        if(null != _m_crChgRecorder) {
            _m_crChgRecorder.addPropertyChg((EWCGCampPropertyType)_type);
        }
    }
    public void setValue(EWCGCampPropertyType _type, long _value) {
        _m_lPropertyValueList[(int)_type] = _value;

        if (null != _m_crChgRecorder) {
            _m_crChgRecorder.addPropertyChg(_type);
        }
    }

    /// <summary>
    /// 改变阵营属性值（正负）
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_chgValue"></param>
    public void chgValue(EWCGCampPropertyType _type, long _chgValue) {
        // A zero change returns early, so it neither writes nor notifies the recorder.
        if(0 == _chgValue) {
            return;
        }

        setValue(_type, _m_lPropertyValueList[(int)_type] + _chgValue);
    }

    /// <summary>
    /// 添加单一阵营属性
    /// </summary>
    /// <param name="_infoObj"></param>
    public void addValue(WCGCampPropertyInfoObj _infoObj) {
        if(null == _infoObj) {
            return;
        }

        setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] + _infoObj.value);
    }
    /// <summary>
    /// 添加单个阵营属性的多倍
    /// </summary>
    /// <param name="_infoObj"></param>
    /// <param name="_stackNum"></param>
    public void addValue(WCGCampPropertyInfoObj _infoObj, int _stackNum) {
        if (null == _infoObj) {
            return;
        }

        // Example: with a slot at 10, value 5 and stack 3, the slot becomes 25. A negative stack
        // subtracts instead.
        setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] + (_infoObj.value * _stackNum));
    }

    /// <summary>
    /// 移除单一阵营属性
    /// </summary>
    /// <param name="_infoObj"></param>
    public void removeValue(WCGCampPropertyInfoObj _infoObj) {
        if (null == _infoObj) {
            return;
        }

        setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] - _infoObj.value);
    }
    /// <summary>
    /// 移除单个阵营属性的多倍
    /// </summary>
    /// <param name="_infoObj"></param>
    /// <param name="_stackNum"></param>
    public void removeValue(WCGCampPropertyInfoObj _infoObj, int _stackNum) {
        if (null == _infoObj) {
            return;
        }

        setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] - (_infoObj.value * _stackNum));
    }

    /// <summary>
    /// 添加阵营属性Modifier
    /// </summary>
    /// <param name="_modifier"></param>
    public void addModifier(WCGCampPropertyModifier _modifier) {
        if(null == _modifier) {
            return;
        }

        for(int j = 0; j < _modifier.propertyObjList.Count; ++j) {
            addValue(_modifier.propertyObjList[j]);
        }
    }
    /// <summary>
    /// 移除阵营属性Modifier
    /// </summary>
    /// <param name="_modifier"></param>
    public void removeModifier(WCGCampPropertyModifier _modifier) {
        if (null == _modifier) {
            return;
        }

        for (int j = 0; j < _modifier.propertyObjList.Count; ++j) {
            removeValue(_modifier.propertyObjList[j]);
        }
    }

    /// <summary>
    /// 添加阵营属性Modifier堆栈
    /// </summary>
    /// <param name="_modifier"></param>
    public void addModifier(WCGCampPropertyModifier _modifier, int _stackNum) {
        if (null == _modifier || _stackNum == 0) {
            return;
        }

        // A stack of 1 takes the single-add path, which gives the same result as value times 1. A
        // stack of 0 returns before any write, so nothing is notified.
        if(_stackNum == 1) {
            addModifier(_modifier);
        } else {
            for (int j = 0; j < _modifier.propertyObjList.Count; ++j) {
                addValue(_modifier.propertyObjList[j], _stackNum);
            }
        }
    }
    /// <summary>
    /// 移除阵营属性Modifier堆栈
    /// </summary>
    /// <param name="_modifier"></param>
    /// <param name="_stackNum"></param>
    public void removeModifier(WCGCampPropertyModifier _modifier, int _stackNum) {
        if (null == _modifier || _stackNum == 0) {
            return;
        }

        if(_stackNum == 1) {
            removeModifier(_modifier);
        } else {
            // This mirrors the stacked add: each entry is reduced by value times stack, so one
            // call undoes an equal addModifier.
            for (int j = 0; j < _modifier.propertyObjList.Count; ++j) {
                removeValue(_modifier.propertyObjList[j], _stackNum);
            }
        }
    }

}
