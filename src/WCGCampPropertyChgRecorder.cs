using System.Collections.Generic;

/// <summary>
/// Queue of the camp property types written since the manager last recalculated; a type written
/// several times comes out once.
/// </summary>
public class WCGCampPropertyChgRecorder {

    private List<EWCGCampPropertyType> _m_lChgPropertyList;
    // One pending flag per type, indexed by (int)type.
    private List<bool> _m_lPropertyChgStatList;

    public WCGCampPropertyChgRecorder() {
        _m_lChgPropertyList = new List<EWCGCampPropertyType>();
        _m_lPropertyChgStatList = new List<bool>(new bool[WCGCampPropertyMgr.g_iPropertyCount]);
    }

    public void addPropertyChg(EWCGCampPropertyType _type) {
        _m_lPropertyChgStatList[(int)_type] = true;
        _m_lChgPropertyList.Add(_type);
    }

    /// <summary>
    /// The next pending type, or NONE when none is left. The adds A, B, A give the pops A, B, NONE.
    /// </summary>
    public EWCGCampPropertyType popChgProperty() {
        int _idx = 0;
        try {
            while (_idx < _m_lChgPropertyList.Count) {
                EWCGCampPropertyType _type = _m_lChgPropertyList[_idx];
                ++_idx;
                if (_m_lPropertyChgStatList[(int)_type]) {
                    _m_lPropertyChgStatList[(int)_type] = false;
                    return _type;
                }
            }
            return EWCGCampPropertyType.NONE;
        }
        finally {
            // Every entry looked at in this call is dropped.
            _m_lChgPropertyList.RemoveRange(0, _idx);
        }
    }
}
