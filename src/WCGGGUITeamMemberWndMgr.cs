/*
 * Keeps one shared window manager whose single load object is the WCGGGUIWndTeamMember singleton.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUITeamMemberWndMgr : _AALUIWndMgr
{
	/// <summary>
	/// Eagerly built; the getter only recreates it if the field is cleared.
	/// </summary>
	private static WCGGGUITeamMemberWndMgr _g_instance = new WCGGGUITeamMemberWndMgr();
	protected WCGGGUITeamMemberWndMgr() : base(false) { }
	
	public static WCGGGUITeamMemberWndMgr instance{
		get{
			if(_g_instance == null){
				_g_instance = new WCGGGUITeamMemberWndMgr();
			}
			return _g_instance;
		}
	}

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;

	    _recList.Add(WCGGGUIWndTeamMember.instance);
    }
}
