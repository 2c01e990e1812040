using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/**
 * @file WCGTeamProperty.cs
 * @brief Define team property functions.
 * @version 1.0 date:2016-12-1
 */

// property changed recode class
public class WCGTeamPropertyChgRecorder {

        /********* member field *********/

        // changed property type list
        List<EWCGTeamPropertyType> _m_lChgPropertyList;
        // property changed status list
        List<bool> _m_lPropertyChgStatList;

        /********* functions *********/

        // constructor
        public WCGTeamPropertyChgRecorder()
        {
                _m_lChgPropertyList = new List<EWCGTeamPropertyType>();
                // Flags are indexed by (int)type, so the list must have a slot for every
                // EWCGTeamPropertyType value.
                _m_lPropertyChgStatList = new List<bool>(new bool[WCGPropertyMgr.g_iPropertyCount]);
                for (int tmpIdx = 0; tmpIdx < WCGPropertyMgr.g_iPropertyCount; ++tmpIdx)
                {
                        _m_lPropertyChgStatList[tmpIdx] = false;
                }
        }

        // sotre a property changed info
        public void addPropertyChg(EWCGTeamPropertyType _type)
        {
                // Setting an already-pending flag is harmless, because the duplicate entry is
                // skipped when popped.
                _m_lPropertyChgStatList[(int)_type] = true;
                // store change info
                _m_lChgPropertyList.Add(_type);
        }

        // pop a property changed info
        public EWCGTeamPropertyType popChgProperty()
        {
                // Entries may repeat, because every set adds one, while the flag list holds one
                // pending mark per type. An entry whose flag was already cleared by an earlier pop
                // is skipped. So the adds A, B, A give the pops A, B, then NONE.
                int tmpIdx = 0;
                EWCGTeamPropertyType tmpType;
                try
                {
                        while (true)
                        {
                                if (_m_lChgPropertyList.Count <= tmpIdx)
                                {
                                        // data list is empty, so return;
                                        return EWCGTeamPropertyType.NONE;
                                }
                                tmpType = _m_lChgPropertyList[tmpIdx];
                                ++tmpIdx;
                                if (_m_lPropertyChgStatList[(int)tmpType])
                                {
                                        // this property has been changed, pop refresh info
                                        _m_lPropertyChgStatList[(int)tmpType] = false;
                                        return tmpType;
                                }
                        }
                }
                finally
                {
                        // Drops every entry scanned in this call, including the one returned. When
                        // the list runs out, the whole list is cleared.
                        _m_lChgPropertyList.RemoveRange(0, tmpIdx);
                }
        }

} // end of class WCGTeamPropertyChgRecorder

// property container class
// 2016-12-01 remark : use one list to implement list
//      reduct memory cost and promote cpu using performance
public class WCGTeamPropertyContainer {

        /********* member field *********/

        // property list
        List<long> _m_lPropertyValueList;
        // changed property recorder
        WCGTeamPropertyChgRecorder _m_crChgRecorder;

        /********* public function *********/

        // constructor
        public WCGTeamPropertyContainer()
        {
                // One slot per enum value, all starting at 0. Values are indexed by (int)type.
                int tmpCount = ALCommon.getEnumCount(typeof(EWCGTeamPropertyType));
                _m_lPropertyValueList = new List<long>(tmpCount);
                for (int tmpIdx = 0; tmpIdx < tmpCount; ++tmpIdx)
                {
                        _m_lPropertyValueList.Add(0);
                }
                // With no recorder, values change silently until the container is registered with
                // a manager.
                _m_crChgRecorder = null;
        }

        // set property changed recorder
        protected internal void _setChgRecorder(WCGTeamPropertyChgRecorder _recorder)
        {
                _m_crChgRecorder = _recorder;
        }

        // get property value
        public long getValue(int _type)
        {
                return _m_lPropertyValueList[_type];
        }

        // get property value
        public long getValue(EWCGTeamPropertyType _type)
        {
                return _m_lPropertyValueList[(int)_type];
        }

        // set property value
        public void setValue(int _type, long _value)
        {
                // A change is recorded even when the value is unchanged. The manager later
                // compares totals and filters out no-op changes.
                _m_lPropertyValueList[_type] = _value;
                if (_m_crChgRecorder != null)
                {
                        _m_crChgRecorder.addPropertyChg((EWCGTeamPropertyType)_type);
                }
        }

        // set property value
        public void setValue(EWCGTeamPropertyType _type, long _value)
        {
                _m_lPropertyValueList[(int)_type] = _value;
                if (_m_crChgRecorder != null)
                {
                        _m_crChgRecorder.addPropertyChg(_type);
                }
        }

        // change property value
        public void chgValue(EWCGTeamPropertyType _type, long _chgValue)
        {
                // A zero change is skipped so that nothing is queued. addValue and removeValue do
                // not skip zero values.
                if (0 == _chgValue)
                {
                        return;
                }

                setValue(_type, _m_lPropertyValueList[(int)_type] + _chgValue);
        }

        // add a property info obj's one information
        public void addValue(WCGTeamPropertyInfoObj _infoObj)
        {
                if (_infoObj == null)
                {
                        return;
                }
                setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] + _infoObj.value);
        }

        // add a property info obj's one information
        public void addValue(WCGTeamPropertyInfoObj _infoObj, int _stackNum)
        {
                if (_infoObj == null)
                {
                        return;
                }
                // The value is scaled by the stack count: a value of 5 with a stack of 3 adds 15.
                // A negative stack count subtracts instead.
                setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] + (_infoObj.value * _stackNum));
        }

        // remove a property info obj's one information
        public void removeValue(WCGTeamPropertyInfoObj _infoObj)
        {
                if (_infoObj == null)
                {
                        return;
                }
                setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] - _infoObj.value);
        }

        // remove a property info obj's one information
        public void removeValue(WCGTeamPropertyInfoObj _infoObj, int _stackNum)
        {
                if (_infoObj == null)
                {
                        return;
                }
                // This undoes addValue only if the same value and stack count are passed.
                setValue(_infoObj.type, _m_lPropertyValueList[(int)_infoObj.type] - (_infoObj.value * _stackNum));
        }

        // add a team property modifier
        public void addModifier(WCGTeamPropertyModifier _modifier)
        {
                if (_modifier == null)
                {
                        return;
                }
                for (int tmpIdx = 0; tmpIdx < _modifier.propertyObjList.Count; ++tmpIdx)
                {
                        addValue(_modifier.propertyObjList[tmpIdx]);
                }
        }

        // remove a team porperty modifier
        public void removeModifier(WCGTeamPropertyModifier _modifier)
        {
                if (_modifier == null)
                {
                        return;
                }
                for (int tmpIdx = 0; tmpIdx < _modifier.propertyObjList.Count; ++tmpIdx)
                {
                        // The container does not track what was added. Removing a modifier that
                        // was never added still subtracts its values.
                        removeValue(_modifier.propertyObjList[tmpIdx]);
                }
        }

        // add a team property modifier
        public void addModifier(WCGTeamPropertyModifier _modifier, int _stackNum)
        {
                // A stack of 0 changes nothing. A stack of 1 takes the unscaled path, which gives
                // the same result.
                if ((_modifier == null) || _stackNum == 0)
                {
                        return;
                }
                if (1 == _stackNum)
                {
                        addModifier(_modifier);
                }
                else
                {
                        for (int tmpIdx = 0; tmpIdx < _modifier.propertyObjList.Count; ++tmpIdx)
                        {
                                addValue(_modifier.propertyObjList[tmpIdx], _stackNum);
                        }
                }
        }

        // remove a team porperty modifier
        public void removeModifier(WCGTeamPropertyModifier _modifier, int _stackNum)
        {
                if ((_modifier == null) || _stackNum == 0)
                {
                        return;
                }
                if (1 == _stackNum)
                {
                        removeModifier(_modifier);
                }
                else
                {
                        for (int tmpIdx = 0; tmpIdx < _modifier.propertyObjList.Count; ++tmpIdx)
                        {
                                removeValue(_modifier.propertyObjList[tmpIdx], _stackNum);
                        }
                }
        }

}; // end of class WCGTeamPropertyContainer


// define property info obj type
[System.Serializable]
public class WCGTeamPropertyInfoObj {

        // member field
        public EWCGTeamPropertyType type = EWCGTeamPropertyType.NONE;
        public long value = 0;

        // constructor
        public WCGTeamPropertyInfoObj()
        {
        }

        /********* public function *********/

        // read info obj from excel field
        // @ _str [format] : type:value
        static public WCGTeamPropertyInfoObj readPropertyInfoObj(string _str, string _fieldName = "unknow")
        {
                if (string.IsNullOrEmpty(_str))
                {
                        Debug.LogError(string.Format("read excel field({0}) info err!, str is null or empty!", _fieldName));
                        return null;
                }
                WCGTeamPropertyInfoObj tmpInfoObj = new WCGTeamPropertyInfoObj();
                // Pieces after the second ':' are ignored.
                string[] tmpSepList = _str.Split(':');
                if (tmpSepList.Length < 2)
                {
                        Debug.LogError("read property info err! : " + _str);
                        return null;
                }
                // type
                tmpInfoObj.type = (EWCGTeamPropertyType)Enum.Parse(typeof(EWCGTeamPropertyType), tmpSepList[0], true);
                // value
                tmpInfoObj.value = long.Parse(tmpSepList[1]);

                return tmpInfoObj;
        }
} // end of class WCGTeamPropertyInfoObj

// property manager class
public class WCGTeamPropertyMgr {

        // the total number of property define 
        static public int g_iPropertyCount = System.Enum.GetNames(typeof(EWCGTeamPropertyType)).Length;

        /********* member field *********/

        // all team (unit contaniner + unit ) property value
        List<long> _m_lPropertyValueList;
        // all team's unit container list
        List<WCGTeamPropertyContainer> _m_hsChildContainer;
        // team property changed recorder
        WCGTeamPropertyChgRecorder _m_crChgRecorder;
        // property changed delegate function
        Action< EWCGTeamPropertyType, long > _m_dPropertyChgDelegate;

        /********* public function *********/

        // constructor
        public WCGTeamPropertyMgr()
        {
                _m_lPropertyValueList = new List<long>(new long[g_iPropertyCount]);
                _m_hsChildContainer = new List<WCGTeamPropertyContainer>();
                _m_crChgRecorder = new WCGTeamPropertyChgRecorder();
                // init container properties
                for (int tmpIdx = 0; tmpIdx < g_iPropertyCount; ++tmpIdx)
                {
                        _m_lPropertyValueList[tmpIdx] = 0;
                }
                // init delegate function
                _m_dPropertyChgDelegate = null;
        }

        // property change delegate
        public Action< EWCGTeamPropertyType, long > propertyChgDelegate
        {
                get
                {
                        return _m_dPropertyChgDelegate;
                }
                set
                {
                        _m_dPropertyChgDelegate = value;
                }
        }

        // add unit container
        public void regPropertyContainer(WCGTeamPropertyContainer _container)
        {
                // The duplicate check keeps a container from being summed twice into each total.
                if (_m_hsChildContainer.Contains(_container) == false)
                {
                        _m_hsChildContainer.Add(_container);
                        // set changed recorder for container
                        _container._setChgRecorder(_m_crChgRecorder);
                }
        }

        // init properties
        public void initProperties()
        {
                // Rebuilds every total from the registered containers without notifying listeners.
                // The recorder's queue is left untouched.
                for (int tmpIdx = 0; tmpIdx < g_iPropertyCount; ++tmpIdx)
                {
                        EWCGTeamPropertyType tmpPropertyType = (EWCGTeamPropertyType)tmpIdx;
                        long tmpValue = _calculationAllContainerProperty(tmpPropertyType);
                        _setValue(tmpPropertyType, tmpValue);
                }
        }

        // update changed properties
        public void calculateChgProperties()
        {
                // NONE is the "nothing pending" result, so the loop runs until every recorded type
                // has been handled once.
                EWCGTeamPropertyType tmpType = _m_crChgRecorder.popChgProperty();
                while (tmpType != EWCGTeamPropertyType.NONE)
                {
                        long tmpOriValue = getValue(tmpType);
                        long tmpNewValue = _calculationAllContainerProperty(tmpType);
                        // A type is recorded on every set, even when the net effect is zero.
                        // Listeners hear only real changes: +10 then -10 before this call gives
                        // the same total and no callback.
                        if (tmpOriValue != tmpNewValue)
                        {
                                _setValue(tmpType, tmpNewValue);
                                onPropertyChg(tmpType, tmpNewValue);
                        }
                        tmpType = _m_crChgRecorder.popChgProperty();
                }
        }

        // get value
        public long getValue(EWCGTeamPropertyType _type)
        {
                return _m_lPropertyValueList[(int)_type];
        }

        /********* protected function *********/

        // calculate all conatiner's one property value
        protected long _calculationAllContainerProperty(EWCGTeamPropertyType _type)
        {
                long tmpValue = 0;
                // The total is the plain sum over containers. With no containers registered it is
                // 0.
                for (int tmpIdx = 0; tmpIdx < _m_hsChildContainer.Count; ++tmpIdx)
                {
                        tmpValue += _m_hsChildContainer[tmpIdx].getValue(_type);
                }
                return tmpValue;
        }

        // set value
        protected void _setValue(EWCGTeamPropertyType _type, long _value)
        {
                _m_lPropertyValueList[(int)_type] = _value;
        }

        // process property change trigger
        public void onPropertyChg(EWCGTeamPropertyType _type, long _newValue)
        {
                // Public, so callers can raise a notification directly. Nothing happens while no
                // delegate is set.
                if (_m_dPropertyChgDelegate != null)
                {
                        _m_dPropertyChgDelegate(_type, _newValue);
                }
        }

        // to string function
        public override string ToString()
        {
                List<string> tmpStrList = new List<string>();
                for(int tmpIdx = 0; tmpIdx < g_iPropertyCount; ++tmpIdx)
                {
                        // Writes one "name:value" line per type, in enum index order.
                        tmpStrList.Add( ((EWCGTeamPropertyType)tmpIdx).ToString() + ":" + _m_lPropertyValueList[tmpIdx].ToString());
                }
                return string.Join("\n", tmpStrList.ToArray());
        }

}; // end of class WCGTeamPropertyMgr

// team property modifier class
[System.Serializable]
public class WCGTeamPropertyModifier {

        /********* member field *********/
        public List<WCGTeamPropertyInfoObj> propertyObjList = new List<WCGTeamPropertyInfoObj>();


        // read property modifier from excel field
        // format: buff_type:val;buff_type:val; .......
        static public WCGTeamPropertyModifier readPropertyModifier(string _str, string _fieldName)
        {
                // Empty input yields null, not an empty modifier. addModifier and removeModifier
                // ignore null.
                if (string.IsNullOrEmpty(_str))
                {
                        // just null
                        return null;
                }
                WCGTeamPropertyModifier tmpModifier = new WCGTeamPropertyModifier();
                // A trailing ';' leaves an empty piece. That piece logs an error and is skipped,
                // so "a:1;b:2;" still yields two entries.
                foreach (string tmpInfoStr in _str.Split(';'))
                {
                        WCGTeamPropertyInfoObj tmpInfoObj = WCGTeamPropertyInfoObj.readPropertyInfoObj(tmpInfoStr, _fieldName);
                        if (tmpInfoObj == null)
                        {
                                continue;
                        }
                        tmpModifier.propertyObjList.Add(tmpInfoObj);
                }
                return tmpModifier;
        }
}; // end of class WCGTeamPropertyModifier

// define a class help to fetch range of float values
public class WCGFloatRange
{
        /********* member fields *********/

        float _m_fMin; // min value in range
        float _m_fMax; // max value in range

        // set range value
        public WCGFloatRange(float _min, float _max)
        {
                _m_fMin = _min;
                _m_fMax = _max;
        }

        // set range value from min and max strings
        // @ _minStr : -1 means unlimited
        // @ _maxStr : -1 means unlimited
        public WCGFloatRange(string _minStr, string _maxStr)
        {
                // float.Parse follows the current culture's number format.
                _m_fMin = float.Parse(_minStr);
                _m_fMax = float.Parse(_maxStr);
        }

        // set range value with format "min:max"
        // @ _str : -1 means unlimited
        // @ @                    ex. -1:23.4 x < 23.4
        // @ @                        56:-1 x > 56
        public WCGFloatRange(string _str)
        {
                // With no ':' the max is -1 (unlimited). For example, "5" gives a min of 5 and no
                // max.
                string[] tmpStrArr = _str.Split(':');
                if (tmpStrArr.Length > 0)
                {
                        _m_fMin = float.Parse(tmpStrArr[0]);
                }
                if (tmpStrArr.Length > 1)
                {
                        _m_fMax = float.Parse(tmpStrArr[1]);
                }
                else
                {
                        _m_fMax = -1f;
                }
        }

        /********* static function *********/

        // check a value is in range
        public static bool inRange(float _value, float _min, float _max)
        {
                // special case
                if ((-1 >= _min) && (-1f >= _max))
                {
                        return true;
                }
                // normal case
                if ((-1 < _min) && (_value < _min))
                {
                        return false;
                }
                if ((-1 < _max) && (_value > _max))
                {
                        return false;
                }
                return true;
        }

        /********* non-static function *********/

        // check a value is in range
        public bool inRange(float _value)
        {
                // special case
                if ((-1 >= _m_fMin) && (-1f >= _m_fMax))
                {
                        return true;
                }
                // normal case
                if ((-1 < _m_fMin) && (_value < _m_fMin))
                {
                        return false;
                }
                if ((-1 < _m_fMax) && (_value > _m_fMax))
                {
                        return false;
                }
                return true;
        }
} // end of class WCGFloatRange

/**
 * @brief Define singleton class.
 */
public class WCGSingleton<T> where T: new()
{
	private static T _g_instance;
	
	public static T instance
	{
		get
		{
		        // The instance is created on the first read of instance and reused afterwards. No
		        // lock is taken around the creation.
		        if (null == _g_instance)
		        {
	                _g_instance = new T();
		        }
		        return _g_instance;
		}
	}
}
; // end of class WCGSingleton<T>
