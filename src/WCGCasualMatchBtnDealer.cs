/*
 * The casual match button behaviour used by WCGCasualMatchBtnDealerMgr. Every casual mode is open
 * and unlocked with zero durations, and the forbidden state follows the player's IsBeForbid flag.
 * A click either requests a match directly or goes through team setup.
 */
using UnityEngine;

public class WCGCasualMatchBtnDealer : _AWCGBasicCasualMatchBtnObj
{

	public override int getCloseDuration( WCGCasualRef _casualRef )
	{
		return 0;
	}

	public override int getOpenDuration( WCGCasualRef _casualRef )
	{
		return 0;
	}

	public override void OnBtnClicked( WCGCasualRef _casualRef , bool _directEnterMatch )
	{
		// Direct entry queues the main queue window and sends the start-casual-match request with
		// the casual ref id.
		if ( _directEnterMatch )
		{
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainNode());

			//发送开始匹配消息
			WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_002_ReqStartCasualMatch( _casualRef.id ));
		}
		else
		{
			// Team membership is detected by looking up the player's own UID in the team member
			// manager.
			if(null != WCGSingleton<WCGTeamMemberMgr>.instance.getTeamMemberInfoByUID(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID))
			{
				//如果已经组队，则为弹出队伍编辑界面
				WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGUIWndQueueTeamMemberNode() );
			}else 
			{
				//如果没有组队，则发送玩家开始组队消息
				WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_005_ReqSetupCasualMatchTeam(_casualRef.id));
			}
		}
	}


	public override EWCGUnlockType getLockState( WCGCasualRef _casualRef )
	{
		return EWCGUnlockType.UNLOCK;
	}

	public override bool isForbidden( WCGCasualRef _casualRef )
	{
		return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsBeForbid;
	}

	public override bool isOpen( WCGCasualRef _casualRef )
	{
		return true;
	}
}
