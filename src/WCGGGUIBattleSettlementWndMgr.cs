/*
 * Collects the seven windows of the battle settlement screen into the caller's list; unlike most
 * managers here it has a public constructor and no shared instance, so each caller creates its
 * own.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIBattleSettlementWndMgr: GarvaFen._AALUIWndMgr 
{
	public WCGGGUIBattleSettlementWndMgr():base(false)
    {
    }
	
	protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList )
    {
        if (_recList==null)
		{
			return;
		}
		_recList.Add(WCGGGUIWndBattleResult.instance);
		_recList.Add(WCGGGUIWndSettleBackGround.instance);
		_recList.Add(WCGGGUIWndBattleSettlementGrade.instance);
		_recList.Add(WCGGGUIWndBattleSettlementReward.instance);
		_recList.Add(WCGGGUIWndBattleSettlementOpponent.instance);
		_recList.Add(WCGGGUIWndBattleResultWithStar.instance);
        _recList.Add(WCGGGUIWndBattleSettlementZB.instance);
	}
}
