/*
 * Supplies the LABER_2VS2 match button's behaviour to the dealer manager. Open and closed
 * countdowns come from the shared open-state info, lock state from the unlock manager, and the
 * forbidden flag from player info. A click either requests a match directly or goes through team
 * handling first. If the player is already a team member, the team window is queued; otherwise a
 * create-team message is sent for this mode.
 */
using UnityEngine;

public class WCGMatchBtn_2VS2 : _AWCGBasicMatchBtnObj
{
    public override EWCGMatchingType matchType
    {
        get
        {
            return EWCGMatchingType.LABER_2VS2;
        }
    }

    public override int getCloseDuration()
    {
        WCGMatchOpenStateInfo _pkOpenStateInfo = WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.getOpenStateInfoWithType(matchType);
        if (null == _pkOpenStateInfo || true == _pkOpenStateInfo.IsOpen)
        {
            return 0;
        }

        return (int)(_pkOpenStateInfo.CountDownTime - (long)Time.realtimeSinceStartup);
    }

    public override int getOpenDuration()
    {
        // While open, returns the seconds left until CountDownTime, measured against
        // realtimeSinceStartup; a closed or unknown state yields 0.
        WCGMatchOpenStateInfo _pkOpenStateInfo = WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.getOpenStateInfoWithType(matchType);
        if (_pkOpenStateInfo == null || false == _pkOpenStateInfo.IsOpen)
        {
            return 0;
        }

        return (int)(_pkOpenStateInfo.CountDownTime - (long)Time.realtimeSinceStartup);
    }

    public override void OnBtnClicked( bool _directEnterMatch )
    {
        // A direct entry skips the team flow and behaves like the one-player buttons: roll back
        // the UI, then send the start-match request.
        if ( true == _directEnterMatch )
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
            WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_001_ReqStartNormalMatch(matchType));
            return;
        }

        // The player's own UID is looked up among team members to decide whether a team already
        // exists.
        if (WCGSingleton<WCGTeamMemberMgr>.instance.getTeamMemberInfoByUID(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID) != null)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode( new WCGGUIWndQueueTeamMemberNode() );
        }
        else
        {
            // With no team yet, the server is asked to create one tied to this match type.
            WCGSingleton<WCGTeamMemberProtocol>.instance.sendCreateTeamMsg(matchType);
        }
    }

    public override EWCGUnlockType getLockState()
    {
        return WCGSingleton<WCGUnlockFuncMgr>.instance.GetFuncLockType(getLockFunc());
    }

    public override bool isForbidden()
    {
        return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.IsBeForbid;
    }

    public override bool isOpen()
    {
        WCGMatchOpenStateInfo _pkOpenStateInfo = WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.getOpenStateInfoWithType(matchType);
        if ( null == _pkOpenStateInfo || false == _pkOpenStateInfo.IsOpen )
        {
            return false;
        }

        return true;
    }
}
