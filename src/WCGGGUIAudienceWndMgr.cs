/*
 * Builds the window list for a replay or audience view: five fixed windows, then one of two
 * opponent-team panels chosen from the current battle's own team size, then a camp-info window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIAudienceWndMgr: GarvaFen._AALUIWndMgr 
{
    public WCGGGUIAudienceWndMgr():base(true)
    {
    }
	
	protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList )
	{
		if (_recList==null)
		{
			return;
		}
		
		_recList.Add(WCGGGUIWndBloodNoOp.instance);
		_recList.Add(WCGGGUIWndBattle.instance);
		_recList.Add(WCGGGUIWndBattleTips.instance);
		_recList.Add (WCGGGUIWndBattleAudienceComtrol.instance);
        _recList.Add (WCGGGUIWndReplayTopBar.instance);
        // Every link is null-checked before RealTeamMemberNum is read; a count of 3 picks the 3V3
        // panel, while a count of 1 or any missing link falls to the else branch.
        if (_AWCGGStageBattle.instance!=null&&
            _AWCGGStageBattle.instance.BattleMgr!=null&&
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam!=null && 
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo!=null &&
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.RealTeamMemberNum>1)
        {
            _recList.Add (WCGGGUIWndReplayOpponentTeam3V3.instance);
        }else{
            _recList.Add (WCGGGUIWndReplayOpponentTeam.instance);
        }
        _recList.Add (WCGGGUIWndAudienceCampInfo.instance);
	}
}
