/*
 * Keeps one shared window manager that lists only the WCGGGUIWndReqBattleRecord singleton for the
 * base _AALUIWndMgr to load.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUIReqBattleRecordWndMgr : _AALUIWndMgr
{
    /// <summary>
    /// Constructed eagerly, so instance normally returns this object; the getter recreates one only
    /// after the field is cleared.
    /// </summary>
    private static WCGGGUIReqBattleRecordWndMgr _g_instance = new WCGGGUIReqBattleRecordWndMgr();
    protected WCGGGUIReqBattleRecordWndMgr() : base(false) { }

    public static WCGGGUIReqBattleRecordWndMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIReqBattleRecordWndMgr();            
            }
            return _g_instance;
        }
    }

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndReqBattleRecord.instance);
    }
}
