/*
 * Builds the replay window list; there is no shared instance accessor, so each caller creates its
 * own manager through the public constructor.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine.UI;

public class WCGGGUIReplayWndMgr : _AALUIWndMgr
{
    public WCGGGUIReplayWndMgr() : base(true) { }

    protected override void _getLoadObjList(List<_AALBasicLoadObj> _recList)
    {
        if (_recList == null) return;
        _recList.Add(WCGGGUIWndBloodNoOp.instance);
        _recList.Add(WCGGGUIWndBattle.instance);
        _recList.Add(WCGGGUIWndBattleTips.instance);
        _recList.Add(WCGGGUIWndBattleReplayControl.instance);
        _recList.Add(WCGGGUIWndReplayTopBar.instance);

		// RandomTeam size picks the opponent panel when the list is built: RealTeamMemberNum above
		// 1, e.g. 3, adds the 3V3 panel, while a count of 1 or a null anywhere in the chain falls
		// back to the plain panel.
		if(_AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.BattleMgr != null
		   && _AWCGGStageBattle.instance.BattleMgr.SelfTeam != null
		   && _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo != null
		   && _AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.RealTeamMemberNum >1 )
		{
		 	 _recList.Add(WCGGGUIWndReplayOpponentTeam3V3.instance);
		}
		else
		{
			_recList.Add(WCGGGUIWndReplayOpponentTeam.instance);
		}


        _recList.Add(WCGGGUIWndAudienceCampInfo.instance);
    }
}
