/*
 * Supplies the EQUITABALE_1VS1 match button's behaviour to the dealer manager. Open state and both
 * countdowns are read from the shared open-state info for this type. The lock state comes from the
 * unlock manager, mapped through EQUITABLE_ARENA. Forbidden status comes from player info, and a
 * click rolls back the UI and requests a match.
 */
using GarvaFen;

using Common;

using UnityEngine;

public class WCGMatchBtn_Equitable_1vs1 : _AWCGBasicMatchBtnObj
{
    public override EWCGMatchingType matchType
    {
        get
        {
            return EWCGMatchingType.EQUITABALE_1VS1;
        }
    }

    public override int getCloseDuration()
    {
        WCGMatchOpenStateInfo _pkOpenStateInfo = WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.getOpenStateInfoWithType(matchType);
        if (null == _pkOpenStateInfo || true == _pkOpenStateInfo.IsOpen)
        {
            return 0;
        }

        // Seconds until CountDownTime on the realtimeSinceStartup clock. For example, 900 -
        // (long)899.4 = 1.
        return (int)(_pkOpenStateInfo.CountDownTime - (long)Time.realtimeSinceStartup);
    }

    public override int getOpenDuration()
    {
        WCGMatchOpenStateInfo _pkOpenStateInfo = WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.getOpenStateInfoWithType(matchType);
        // An open match is required here, the opposite test to getCloseDuration, so exactly one of
        // the two can be non-zero.
        if ( null == _pkOpenStateInfo || false == _pkOpenStateInfo.IsOpen )
        {
            return 0;
        }

        return (int)(_pkOpenStateInfo.CountDownTime - (long)Time.realtimeSinceStartup);
    }

    public override void OnBtnClicked( bool _directEnterMatch )
    {
        // The same request is sent whatever _directEnterMatch holds, after the UI rollback.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_001_ReqStartNormalMatch(matchType));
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
