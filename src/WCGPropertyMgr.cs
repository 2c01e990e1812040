using System;
using System.Collections.Generic;

/// <summary>
/// The unit's property totals: each type's value is the sum over the registered containers
/// (WCGPropertyContainer). A container write is recorded; calculateChgProperties recomputes the
/// recorded types and tells propertyChgDelegate of each total that really changed.
/// </summary>
public class WCGPropertyMgr {

    public static int g_iPropertyCount = Enum.GetNames(typeof(EWCGPropertyType)).Length;

    private List<long> _m_lPropertyValueList;
    private List<WCGPropertyContainer> _m_lChildContainer;
    private WCGPropertyChgRecorder _m_crChgRecorder;
    private Action<EWCGPropertyType, long> _m_dPropertyChgDelegate;

    public WCGPropertyMgr() {
        _m_lPropertyValueList = new List<long>(new long[g_iPropertyCount]);
        _m_lChildContainer = new List<WCGPropertyContainer>();
        _m_crChgRecorder = new WCGPropertyChgRecorder();
        _m_dPropertyChgDelegate = null;
    }

    public Action<EWCGPropertyType, long> propertyChgDelegate {
        get { return _m_dPropertyChgDelegate; }
        set { _m_dPropertyChgDelegate = value; }
    }

    /// <summary>
    /// A container counts once however often it is registered.
    /// </summary>
    public void regPropertyContainer(WCGPropertyContainer _container) {
        if (_container == null || _m_lChildContainer.Contains(_container)) {
            return;
        }
        _m_lChildContainer.Add(_container);
        _container._setChgRecorder(_m_crChgRecorder);
    }

    /// <summary>
    /// Sums every type from the containers, telling no one.
    /// </summary>
    public void initProperties() {
        for (int i = 0; i < g_iPropertyCount; ++i) {
            _m_lPropertyValueList[i] = _calculationAllContainerProperty((EWCGPropertyType)i);
        }
    }

    public void calculateChgProperties() {
        EWCGPropertyType _type = _m_crChgRecorder.popChgProperty();
        while (_type != EWCGPropertyType.NONE) {
            long _newValue = _calculationAllContainerProperty(_type);
            if (_m_lPropertyValueList[(int)_type] != _newValue) {
                _m_lPropertyValueList[(int)_type] = _newValue;
                if (_m_dPropertyChgDelegate != null) {
                    _m_dPropertyChgDelegate(_type, _newValue);
                }
            }
            _type = _m_crChgRecorder.popChgProperty();
        }
    }

    public long getValue(EWCGPropertyType _type) {
        return _m_lPropertyValueList[(int)_type];
    }

    protected long _calculationAllContainerProperty(EWCGPropertyType _type) {
        long _value = 0;
        for (int i = 0; i < _m_lChildContainer.Count; ++i) {
            _value += _m_lChildContainer[i].getValue(_type);
        }
        return _value;
    }

    /// <summary>
    /// One "name:value" line per type.
    /// </summary>
    public override string ToString() {
        List<string> _strList = new List<string>();
        for (int i = 0; i < g_iPropertyCount; ++i) {
            _strList.Add(((EWCGPropertyType)i).ToString() + ":" + _m_lPropertyValueList[i].ToString());
        }
        return string.Join("\n", _strList.ToArray());
    }
}
