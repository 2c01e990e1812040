using System;
using System.Collections.Generic;

/// <summary>
/// The camp's property totals: each type's value is the sum over the registered containers
/// (WCGCampPropertyContainer). A container write is recorded; calculateChgProperties recomputes
/// the recorded types.
/// </summary>
public class WCGCampPropertyMgr {

    public static int g_iPropertyCount = Enum.GetNames(typeof(EWCGCampPropertyType)).Length;

    private List<long> _m_lPropertyValueList;
    private List<WCGCampPropertyContainer> _m_lChildContainer;
    private WCGCampPropertyChgRecorder _m_crChgRecorder;

    public WCGCampPropertyMgr() {
        _m_lPropertyValueList = new List<long>(new long[g_iPropertyCount]);
        _m_lChildContainer = new List<WCGCampPropertyContainer>();
        _m_crChgRecorder = new WCGCampPropertyChgRecorder();
    }

    /// <summary>
    /// A container counts once however often it is registered.
    /// </summary>
    public void regPropertyContainer(WCGCampPropertyContainer _container) {
        if (_container == null || _m_lChildContainer.Contains(_container)) {
            return;
        }
        _m_lChildContainer.Add(_container);
        _container._setChgRecorder(_m_crChgRecorder);
    }

    /// <summary>
    /// Sums every type from the containers.
    /// </summary>
    public void initProperties() {
        for (int i = 0; i < g_iPropertyCount; ++i) {
            _m_lPropertyValueList[i] = _calculationAllContainerProperty((EWCGCampPropertyType)i);
        }
    }

    public void calculateChgProperties() {
        EWCGCampPropertyType _type = _m_crChgRecorder.popChgProperty();
        while (_type != EWCGCampPropertyType.NONE) {
            _m_lPropertyValueList[(int)_type] = _calculationAllContainerProperty(_type);
            _type = _m_crChgRecorder.popChgProperty();
        }
    }

    public long getValue(EWCGCampPropertyType _type) {
        return _m_lPropertyValueList[(int)_type];
    }

    protected long _calculationAllContainerProperty(EWCGCampPropertyType _type) {
        long _value = 0;
        for (int i = 0; i < _m_lChildContainer.Count; ++i) {
            _value += _m_lChildContainer[i].getValue(_type);
        }
        return _value;
    }
}
