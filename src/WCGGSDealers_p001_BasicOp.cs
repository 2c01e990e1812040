/*
 * Handles basic-operation replies from the game server. Each sub-dealer receives one typed message
 * in _dealProtocolByLog and passes its fields to singleton managers or UI windows. A player lookup
 * is stored in the other-player manager, then queued as a detail window chosen by the message's
 * detail type. A system notice is translated and shown as a marquee or a tip, using
 * battle-specific windows while a battle runs. Reconnect info and received-message counts let
 * WCGGSMsgDealer resend or check sent messages, and a failed chat connect or session join is
 * retried after five seconds.
 */
using PelneVia;
using ZALSALIO.p001_BasicOp;
using ZALSALIO.p001_NormalOp;
using System.Collections.Generic;
using ZALSALIO;


//////////////////////////////////////////////////////////////////////////
public class WCGGSSubDealer_001_006_ReqLookUpOtherPlayerInfo : WCGSubDealer<ZALSALIO_001_006_RetLookUpOtherPlayerInfo>
{
    public WCGGSSubDealer_001_006_ReqLookUpOtherPlayerInfo()
    {
    }

    /// <summary>
    /// The player is first registered with the other-player manager, and the detail node gets the
    /// manager's returned OtherPlayerInfo. A null message or a null result from addOtherPlayer ends
    /// handling with nothing queued.
    /// </summary>
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_001_006_RetLookUpOtherPlayerInfo _msg)
    {
        if (_msg == null)
            return;
        OtherPlayerInfo tmpPlayerInfo = WCGSingleton<WCGOtherPlayerMgr>.instance.addOtherPlayer(_msg.getOtherPlayerInfo());

        if (tmpPlayerInfo == null)
            return;

        // The detail type arrives as an integer cast to the enum; a value that matches no case
        // falls through the switch and queues no window.
        switch ((EWCGPlayerDetailsType)_msg.getPlayerDetailsType())
        {
            case EWCGPlayerDetailsType.FRIEND:
                {
                    WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueFriendDetailsNode(tmpPlayerInfo));
                    break;
                }
            case EWCGPlayerDetailsType.GUILD_CHAT:
                {
                    // For guild chat, the player's own guild list decides the window: a sender not
                    // found by UID gets the normal-player details, a found member gets the
                    // guild-member details.
                    if (WCGSingleton<WCGGuildMgr>.instance.guild.getMemberInfo(tmpPlayerInfo.UID) == null)
                        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueNormalPlayerDetailsNode(tmpPlayerInfo));
                    else
                        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueGuildMemberDetailNode(tmpPlayerInfo));
                    break;
                }
            case EWCGPlayerDetailsType.GUILD_MEMBER:
                {
                    WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueGuildMemberDetailNode(tmpPlayerInfo));
                    break;
                }
            case EWCGPlayerDetailsType.NORMAL_PLAYER:
                {
                    WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueNormalPlayerDetailsNode(tmpPlayerInfo));
                    break;
                }
        }
    }
}

//////////////////////////////////////////////////////////////////////////
public class WCGGSSubDealer_001_007_RetDealRemoteEffectRes : WCGSubDealer<ZALSALIO_001_007_RetDealRemoteEffectRes>
{
    public WCGGSSubDealer_001_007_RetDealRemoteEffectRes()
    {
    }

    /// <summary>
    /// The tutorial effect runs only when the effect id resolves in the remote effect reference map
    /// and the error code is 0; an unknown id or any nonzero error is dropped without feedback.
    /// </summary>
    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_001_007_RetDealRemoteEffectRes _msg)
    {
        if (_msg == null)
            return;
        WCGRemoteEffectRefObj refInfo = WCGSingleton<WCGRefCoreMgr>.instance.remoteEffectMap.getRef(_msg.getEffectId());
        if (refInfo == null)
            return;
        if (_msg.getErr() == 0)
        {
            WCGTutorialEffectDealMgr.instance.dealTutorialEffect(refInfo.trans_effect, null, 0);
        }
    }
}

//////////////////////////////////////////////////////////////////////////
public class WCGGSSubDealer_001_010_RetSystemNotice : WCGSubDealer<ZALSALIO_001_010_RetSystemNotice>
{
    public WCGGSSubDealer_001_010_RetSystemNotice()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_001_010_RetSystemNotice _msg)
    {
        List<string> paramList = _msg.getParam();
        string strContent = _msg.getContent();
        EWCGNoticeClientType noticeClientType = (EWCGNoticeClientType)_msg.getClientType();
        // Every parameter is replaced in place by its translation before the content is built, so
        // both branches below receive translated parameters.
        for (int i = 0; i < paramList.Count; ++i)
        {
            paramList[i] = WCGSingleton<WCGTextTranslate>.instance.getLanguage(paramList[i]);
        }
        // If the content needs translation it is used as a language key with the parameters;
        // otherwise the chgJson result is the format string. Example: content with {0} and {1} and
        // params ["A","B"] gets getLanguage("A") and getLanguage("B") filled in.
        strContent = WCGSingleton<WCGCharacterDetermineMgr>.instance.needTranslation(strContent) ? WCGSingleton<WCGTextTranslate>.instance.getLanguage(strContent, paramList.ToArray()) : string.Format(WCGSingleton<WCGCharacterDetermineMgr>.instance.chgJson(strContent), paramList.ToArray());
        // BOTH is handled exactly like MARQUEE, so it shows the marquee and no tip. The lobby
        // windows are used only when the state machine is not in BATTLE and no battle stage
        // instance exists; either condition alone selects the battle window.
        if (noticeClientType == EWCGNoticeClientType.MARQUEE || noticeClientType == EWCGNoticeClientType.BOTH)
        {
            if(WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state != EWCGUserClientState.BATTLE && _AWCGGStageBattle.instance == null)
            {
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneHorseRaceLamp>.instance.showScene();
                // The text is passed to the lamp window inside the init delegate registered on the
                // addition scene just shown, not written to the window directly.
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneHorseRaceLamp>.instance.regInitDelegate(delegate (){
                    WCGGGUIWndHorseRaceLamp.instance.showTextInfo(strContent);
                });
            }
            else
            {
                WCGGGUIWndBattleHorseRaceLamp.instance.showTextInfo(strContent);
            }
        }
        else if(noticeClientType == EWCGNoticeClientType.TIP)
        {
            if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.curState.state != EWCGUserClientState.BATTLE && _AWCGGStageBattle.instance == null)
            {
                WCGGGUIWndCenterTips.instance.showTextInfo(strContent);
            }
            else
            {
                WCGGGUIWndBattleTips.instance.showTextInfo(strContent);
            }
        }
    }
}

//////////////////////////////////////////////////////////////////////////

public class WCGGSSubDealer_001_020_RetReconnectInfo : WCGSubDealer<ZALSALIO_001_020_RetReconnectInfo>
{
    public WCGGSSubDealer_001_020_RetReconnectInfo()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_001_020_RetReconnectInfo _msg)
    {
        // The server reports how many messages it received; the message dealer returns those that
        // must be sent again, which go out directly in list order. A null list means nothing to
        // resend.
        List<_IALProtocolStructure> lostMsgList = WCGGSMsgDealer.instance.getNeedSendBackMsg(_msg.getReceivedMesCount());
        if (lostMsgList != null)
        {
            for (int i = 0; i < lostMsgList.Count; ++i)
            {
                WCGGSClientListener.directSendMsg(lostMsgList[i]);
            }
        }
    }
}

//////////////////////////////////////////////////////////////////////////
public class WCGGSSubDealer_001_021_ReceivedMsg : WCGSubDealer<ZALSALIO_001_021_ReceivedMsg>
{
    public WCGGSSubDealer_001_021_ReceivedMsg()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_001_021_ReceivedMsg _msg)
    {
        // The server's received count is handed to the message dealer so it can check which sent
        // messages are acknowledged.
        WCGGSMsgDealer.instance.checkSendedMsg(_msg.getReceivedMesCount());
    }
}

///////////////////////////////////////////////////////////////////////////
public class WCGGSSubDealer_001_022_RetChatConnectInfo : WCGSubDealer<ZALSALIO_001_022_RetChatConnectInfo>
{
    public WCGGSSubDealer_001_022_RetChatConnectInfo()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_001_022_RetChatConnectInfo _msg)
    {
        // On failure no login happens; reqConnect is scheduled as a mono task after 5.0 seconds.
        // On success the chat listener logs in with the address, port, uid and check code from the
        // reply.
        if (!_msg.getRes())
        {
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(LANRARIAChatInfo.instance.reqConnect), 5.0f);
            return;
        }
        WCGChatClientListener.login(_msg.getConnectIp(), _msg.getConnectPort(), _msg.getMccUid(), _msg.getCheckCode());
    }
}

//////////////////////////////////////////////////////////////////////////
public class WCGGSSubDealer_001_023_RetChatInfo : WCGSubDealer<ZALSALIO_001_023_RetChatInfo>
{
    public WCGGSSubDealer_001_023_RetChatInfo()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_001_023_RetChatInfo _msg)
    {
        // A failed reply schedules reqJoinSession again after 5.0 seconds; a successful one joins
        // the given session id and index.
        if (!_msg.getRes())
        {
            GarvaFen.ALMonoTaskMgr.instance.addMonoTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(LANRARIAChatInfo.instance.reqJoinSession), 5.0f);
            return;
        }
        LANRARIAChatInfo.instance.joinSession(_msg.getSessionId(), _msg.getSessionIdx());
    }
}

//////////////////////////////////////////////////////////////////////////
/// 非当前界面比赛开关通知
public class WCGGSSubDealer_001_011_RetQualifyingOpenState : WCGSubDealer<ZALSALIO_001_011_RetQualifyingOpenState>
{
    public WCGGSSubDealer_001_011_RetQualifyingOpenState()
    {
    }

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_001_011_RetQualifyingOpenState _msg)
    {
        // The qualifying info is passed unchanged to the match base info manager.
        WCGSingleton<WCGAllTpyeMatchBaseInfoMgr>.instance.retMatchOpenState(_msg.getQuilInfo());
    }
}
