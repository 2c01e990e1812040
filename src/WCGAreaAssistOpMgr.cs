using System;
using System.Collections.Generic;

/// <summary>
/// The placing help marks of the map areas (WCGAreaAssistOpObj), one per area id; shown while the
/// player puts units, buildings or skills, each as its area's enabled state for the player's group
/// says.
/// </summary>
public class WCGAreaAssistOpMgr
{
    private static WCGAreaAssistOpMgr _g_instance = new WCGAreaAssistOpMgr();

    private Dictionary<int, WCGAreaAssistOpObj> _m_dAssistObjMap = new Dictionary<int, WCGAreaAssistOpObj>();

    public static WCGAreaAssistOpMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGAreaAssistOpMgr();
            }
            return _g_instance;
        }
    }

    /// <summary>
    /// The marks of the area, made at the first ask; null for area 0 (no area).
    /// </summary>
    public WCGAreaAssistOpObj getAreaAssistOpObj(int _areaId)
    {
        if (_areaId == 0)
        {
            return null;
        }
        WCGAreaAssistOpObj _obj;
        if (!_m_dAssistObjMap.TryGetValue(_areaId, out _obj))
        {
            _obj = new WCGAreaAssistOpObj(_areaId);
            _m_dAssistObjMap.Add(_areaId, _obj);
        }
        return _obj;
    }

    /// <summary>
    /// Shows every area's marks; _areaEnable tells whether an area is enabled.
    /// </summary>
    public void refreshAllAssistObj(Func<int, bool> _areaEnable)
    {
        foreach (WCGAreaAssistOpObj _obj in _m_dAssistObjMap.Values)
        {
            _obj.show(_areaEnable(_obj.areaId), false);
        }
    }

    /// <summary>
    /// As refreshAllAssistObj, in the skill view.
    /// </summary>
    public void refreshSkillAllAssistObj(Func<int, bool> _areaEnable)
    {
        foreach (WCGAreaAssistOpObj _obj in _m_dAssistObjMap.Values)
        {
            _obj.show(_areaEnable(_obj.areaId), true);
        }
    }

    /// <summary>
    /// After areas changed hands: the shown marks whose area changed state are shown anew; hidden
    /// marks stay hidden.
    /// </summary>
    public void refreshAllAssistObjWithoutNotChgState(Func<int, bool> _areaEnable)
    {
        foreach (WCGAreaAssistOpObj _obj in _m_dAssistObjMap.Values)
        {
            if (_obj.isShow)
            {
                _obj.refreshChgState(_areaEnable(_obj.areaId));
            }
        }
    }

    public void hideAll()
    {
        foreach (WCGAreaAssistOpObj _obj in _m_dAssistObjMap.Values)
        {
            _obj.hide();
        }
    }

    /// <summary>
    /// Forgets every area (the map's scene goes with its marks).
    /// </summary>
    public void discard()
    {
        _m_dAssistObjMap.Clear();
    }
}
