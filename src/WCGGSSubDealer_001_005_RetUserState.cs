/*
 * Applies the action state and team state from the message to WCGPlayerMgr, each with its own
 * time, then counts one done step on reqPlayerInfoStepCounter.
 */
using ZALSALIO.p001_BasicOp;

public class WCGGSSubDealer_001_005_RetUserState : WCGSubDealer<ZALSALIO_001_005_RetUserState>
{
    public WCGGSSubDealer_001_005_RetUserState()
    {

    }

    protected override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO_001_005_RetUserState _msg)
    {
        // The raw integer is cast without a range check, so a value with no named EWCGUserState
        // member still casts and is passed on.
        EWCGUserState newState = (EWCGUserState)_msg.getActionState();
        WCGSingleton<WCGPlayerMgr>.instance.setPlayerState(newState, _msg.getActionStateTime());

        EWCGUserTeamState newTeamState = (EWCGUserTeamState)_msg.getTeamState();
        WCGSingleton<WCGPlayerMgr>.instance.setPlayerTeamState(newTeamState, _msg.getTeamStateTime());

        //连上之后立即请求一次玩家信息，用以检测有没有上次异常退出遗留的CustomTeam
        WCGGSClientListener.reqPlayerInfoStepCounter.addDoneStepCount();
    }
}
