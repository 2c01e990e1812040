/*
 * Builds outgoing request messages for matchmaking, team (车队) management, lineup setup and the
 * ready-check flow, with one static factory per message type. Each method allocates a new message
 * object, copies its arguments into it through the message's setters and returns it. Nothing here
 * sends a message or keeps state, so the methods can be called in any order and each call yields
 * an independent object. Most factories are plain field copies. The exception is the raw-id
 * overload of make_016_ReqSetTeamLineup, which assembles a Common_Lineup itself from the
 * WCGCardInfoMgr and WCGCardSkinMgr singletons, so its output depends on what those managers hold
 * at call time.
 */
using System.Collections.Generic;

using PelneVia;
using OBLANOR.p004_AtlasOp;
using Common;
using OBLANOR.p002_MatchOp;
using UnityEngine;


/// <summary>
/// 专门用于撰写签名后协议的类
/// </summary>
public static class WCGGSWriter_002_MatchOp
{

    /// <summary>
    /// 生成请求开始匹配协议
    /// </summary>
    /// <returns>The start match.</returns> 
    /// <param name="_matchType">匹配类型</param>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_001_ReqStartNormalMatch make_001_ReqStartNormalMatch(EWCGMatchingType _matchType)
    {
        // The enum is cast to int, so the message carries the member's numeric value; renumbering
        // EWCGMatchingType members changes what is sent.
        OBLANOR.p002_MatchOp.OBLANOR_002_001_ReqStartNormalMatch p1 = new OBLANOR.p002_MatchOp.OBLANOR_002_001_ReqStartNormalMatch();

        p1.setMatchType((int)_matchType);

        return p1;
    }
    /// <summary>
    /// 生成请求开始匹配休闲赛
    /// </summary>
    /// <returns>The start match.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_002_ReqStartCasualMatch make_002_ReqStartCasualMatch(long _casualMatchId)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_002_ReqStartCasualMatch p2 = new OBLANOR.p002_MatchOp.OBLANOR_002_002_ReqStartCasualMatch();

        // The casual match id is copied as given; no range or zero check is made here.
        p2.setCasualMatch(_casualMatchId);

        return p2;
    }

    /// <summary>
    /// 生成取消开始匹配协议
    /// </summary>
    /// <returns>The cancel normal match.</returns>
	public static OBLANOR.p002_MatchOp.OBLANOR_002_003_ReqCancelNormalMatch make_003_ReqCancelNormalMatch()
    {
        // There are no fields to fill: a fresh empty message is returned on every call, so two
        // requests never share one instance.
        OBLANOR.p002_MatchOp.OBLANOR_002_003_ReqCancelNormalMatch p3 = new OBLANOR.p002_MatchOp.OBLANOR_002_003_ReqCancelNormalMatch();

        return p3;
    }

    /// <summary>
    /// 生成请求战斗状态协议
    /// </summary>
    /// <returns> 请求战斗状态.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_004_ReqBattleState make_004_ReqBattleState()
    {
        // Same empty-message pattern: only the message type is chosen, and no field is set.
        OBLANOR.p002_MatchOp.OBLANOR_002_004_ReqBattleState p4 = new OBLANOR.p002_MatchOp.OBLANOR_002_004_ReqBattleState();

        return p4;
    }


    /// <summary>
    /// 生成设置车队成员
    /// </summary>
    /// <returns>The set up match team.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_005_ReqSetupCasualMatchTeam make_005_ReqSetupCasualMatchTeam(long _casualMatchingId)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_005_ReqSetupCasualMatchTeam p5 = new OBLANOR.p002_MatchOp.OBLANOR_002_005_ReqSetupCasualMatchTeam();

        // The id goes into the casual-matching field unchanged.
        p5.setCasualMatchingId(_casualMatchingId);

        return p5;
    }

    /// <summary>
    /// 生成请求确认战斗状态协议
    /// </summary>
    /// <returns> 请求确认战斗状态.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_006_ReqConfirmMatchReady make_002_006_ReqConfirmMatchReady()
    {
        // Returns an empty confirm-ready message; unlike the team ready request in
        // make_017_ReqSetTeamReady, no team id or flag is attached.
        OBLANOR.p002_MatchOp.OBLANOR_002_006_ReqConfirmMatchReady p6 = new OBLANOR.p002_MatchOp.OBLANOR_002_006_ReqConfirmMatchReady();

        return p6;
    }



    /// <summary>
    /// 生成请求车队查询
    /// </summary>
    /// <returns> 生成请求车队查询.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_010_ReqRoomInfo make_010_ReqRoomInfo()
    {
        // Parameterless: no field of the room query is set.
        OBLANOR.p002_MatchOp.OBLANOR_002_010_ReqRoomInfo p10 = new OBLANOR.p002_MatchOp.OBLANOR_002_010_ReqRoomInfo();

        return p10;
    }

    /// <summary>
    /// 生成请求队伍信息
    /// </summary>
    /// <returns> 生成请求队伍信息.</returns>
    internal static _IALProtocolStructure make_014_ReqQueryMatchTeamInfo()
    {
        // This factory is internal and typed as _IALProtocolStructure rather than the concrete
        // message. Only code in the same assembly can call it, and that code sees just the base
        // type and needs a cast to reach the message's own members.
        OBLANOR.p002_MatchOp.OBLANOR_002_014_ReqQueryMatchTeamInfo p14 = new OBLANOR.p002_MatchOp.OBLANOR_002_014_ReqQueryMatchTeamInfo();

        return p14;
    }

    /// <summary>
    /// 生成请求配置信息
    /// </summary>
    /// <returns> 生成请求配置信息.</returns>
    internal static _IALProtocolStructure make_020_ReqQueryMatchConfirmInfo()
    {
        // Same internal, base-typed return as make_014_ReqQueryMatchTeamInfo.
        OBLANOR.p002_MatchOp.OBLANOR_002_020_ReqQueryMatchConfirmInfo p20 = new OBLANOR.p002_MatchOp.OBLANOR_002_020_ReqQueryMatchConfirmInfo();

        return p20;
    }



    /// <summary>
    /// 生成请求组队
    /// </summary>
    /// <returns> 生成请求组队.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_007_ReqSetupMatchTeam make_007_ReqSetupMatchTeam(EWCGMatchingType _matchingType)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_007_ReqSetupMatchTeam p10 = new OBLANOR.p002_MatchOp.OBLANOR_002_007_ReqSetupMatchTeam();

        // Same enum-to-int cast as make_001_ReqStartNormalMatch.
        p10.setMatchType((int)_matchingType);

        return p10;
    }

    /// <summary>
    /// 生成请求设置阵容
    /// </summary>
    /// <returns>The set up match team.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_016_ReqSetTeamLineup make_016_ReqSetTeamLineup(Common_Lineup _teamSetting, long _teamID)
    {
        // Variant for a caller that already holds a Common_Lineup; the object is attached as is,
        // apart from the city level set below.
        OBLANOR.p002_MatchOp.OBLANOR_002_016_ReqSetTeamLineup p16 = new OBLANOR.p002_MatchOp.OBLANOR_002_016_ReqSetTeamLineup();

        // This writes into the caller's own lineup object. After the call, the caller's instance
        // has city level 1 whatever it held before.
        _teamSetting.setCityLvl(1);
        p16.setLineupInfo(_teamSetting);
        p16.setTeamId(_teamID);

        return p16;
    }

    /// <summary>
    /// Assembles the lineup from raw ids: regular actors go first, then the house and bow-tower
    /// actors, all into the actor list, while heroes go into a separate hero list. Example: actors
    /// [a, b] where b has no card info, house 5, bow tower 0, heroes [h] give actor list a (card
    /// level, looked-up skin), 5 (level 1), and hero list h. A null _actorList or _heroList throws
    /// NullReferenceException at Count.
    /// </summary>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_016_ReqSetTeamLineup make_016_ReqSetTeamLineup(
        long _raceId, List<long> _actorList, List<long> _heroList, long _houseActorId, long _bowTowerActorId, long _teamID)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_016_ReqSetTeamLineup p16 = new OBLANOR.p002_MatchOp.OBLANOR_002_016_ReqSetTeamLineup();
        Common_Lineup lineupInfo = new Common_Lineup();
        lineupInfo.setRaceId(_raceId);
        // City level is fixed at 1, matching the other overload.
        lineupInfo.setCityLvl(1);
        // These temporaries are reused across both loops and the fixed actors, but each entry
        // still gets its own new Common_ActorInfo, so no added object is shared.
        Common_ActorInfo actorTmp = null;
        WCGCardInfo cardInfoTmp = null;
        long actorIdTmp = 0;
        for (int i = 0; i < _actorList.Count; ++i)
        {
            actorIdTmp = _actorList[i];
            // Card info supplies the level. When getCardInfo gives null, the id is dropped from
            // the lineup without error, so the result can hold fewer actors than _actorList.
            cardInfoTmp = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(actorIdTmp);
            if (cardInfoTmp == null)
            {
                continue;
            }
            actorTmp = new Common_ActorInfo();
            actorTmp.setActorId(actorIdTmp);
            actorTmp.setLvl(cardInfoTmp.cardLevel);
            // The skin comes from the skin manager per actor id, separately from the card info
            // lookup.
            actorTmp.setSkin_id(WCGSingleton<WCGCardSkinMgr>.instance.getSkinByActor(actorIdTmp));
            lineupInfo.addActorList(actorTmp);
        }
        // Zero means no house actor. A nonzero id is added at level 1 with no skin and no
        // card-info lookup, so it is kept even if the card manager does not know it.
        if (_houseActorId != 0)
        {
            actorTmp = new Common_ActorInfo();
            actorTmp.setActorId(_houseActorId);
            actorTmp.setLvl(1);
            lineupInfo.addActorList(actorTmp);
        }
        // Same rule as the house actor: nonzero ids only, level 1, no skin.
        if (_bowTowerActorId != 0)
        {
            actorTmp = new Common_ActorInfo();
            actorTmp.setActorId(_bowTowerActorId);
            actorTmp.setLvl(1);
            lineupInfo.addActorList(actorTmp);
        }
        // Heroes follow the same lookup-and-skip rule as regular actors but land in the hero list
        // through addHeroActorList.
        for (int i = 0; i < _heroList.Count; ++i)
        {
            actorIdTmp = _heroList[i];
            cardInfoTmp = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(actorIdTmp);
            if (cardInfoTmp == null)
            {
                continue;
            }
            actorTmp = new Common_ActorInfo();
            actorTmp.setActorId(actorIdTmp);
            actorTmp.setLvl(cardInfoTmp.cardLevel);
            actorTmp.setSkin_id(WCGSingleton<WCGCardSkinMgr>.instance.getSkinByActor(actorIdTmp));
            lineupInfo.addHeroActorList(actorTmp);
        }
        // The built lineup is attached only after every actor and hero has been added.
        p16.setLineupInfo(lineupInfo);
        p16.setTeamId(_teamID);

        return p16;
    }

    /// <summary>
    /// 生成邀请玩家
    /// </summary>
    /// <returns>The set up match team.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_008_ReqInvitePlayer make_008_ReqInvitePlayer(long _invitedUid, long _teamID)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_008_ReqInvitePlayer p8 = new OBLANOR.p002_MatchOp.OBLANOR_002_008_ReqInvitePlayer();

        p8.setInvitedUid(_invitedUid);
        p8.setTeamId(_teamID);

        return p8;
    }

    /// <summary>
    /// 生成请求加入车队
    /// </summary>
    /// <returns>The req join match team.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_011_ReqJoinMatchTeam make_011_ReqJoinMatchTeam(long _teamSerialize, long _inviterUid, bool _isAccept, bool _isAutoReject)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_011_ReqJoinMatchTeam p11 = new OBLANOR.p002_MatchOp.OBLANOR_002_011_ReqJoinMatchTeam();

        p11.setTeamSerial(_teamSerialize);
        p11.setInviterUID(_inviterUid);
        p11.setIsAccept(_isAccept);
        // The bool is mapped to an int reject type, with true giving 1 and false giving 0.
        // _isAccept is set separately, so both fields are always filled together.
        if (_isAutoReject)
        {
            p11.setRejectType(1);
        }
        else
        {
            p11.setRejectType(0);
        }

        return p11;
    }

    /// <summary>
    /// 生成离开车队
    /// </summary>
    /// <returns>The leave match team.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_013_ReqLeaveMatchTeam make_013_ReqLeaveMatchTeam(long _teamID)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_013_ReqLeaveMatchTeam p13 = new OBLANOR.p002_MatchOp.OBLANOR_002_013_ReqLeaveMatchTeam();

        p13.setTeamId(_teamID);

        return p13;
    }

    /// <summary>
    /// 生成请求设置车队准备
    /// </summary>
    /// <returns>The set team ready.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_017_ReqSetTeamReady make_017_ReqSetTeamReady(long _teamId, bool _isReady)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_017_ReqSetTeamReady p17 = new OBLANOR.p002_MatchOp.OBLANOR_002_017_ReqSetTeamReady();

        p17.setTeamId(_teamId);
        // Both the team id and the ready flag are set, so the same factory serves setting and
        // clearing readiness.
        p17.setIsReady(_isReady);

        return p17;
    }

    /// <summary>
    /// 生成请求开始匹配
    /// </summary>
    /// <returns>The req team start match.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_018_ReqTeamStartMatch make_018_ReqTeamStartMatch(long _teamId)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_018_ReqTeamStartMatch p18 = new OBLANOR.p002_MatchOp.OBLANOR_002_018_ReqTeamStartMatch();

        p18.setTeamId(_teamId);

        return p18;
    }

    /// <summary>
    /// 生成请求踢车队员
    /// </summary>
    /// <returns>The ret team kick member.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_019_ReqTeamKickMember make_019_RetTeamKickMember(long _teamId, long _memberId)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_019_ReqTeamKickMember p19 = new OBLANOR.p002_MatchOp.OBLANOR_002_019_ReqTeamKickMember();

        p19.setTeamId(_teamId);
        // The member to remove is identified by uid, alongside the team id.
        p19.setMemberUid(_memberId);

        return p19;
    }

    /// <summary>
    /// 生成确认中修改阵容
    /// </summary>
    /// <returns>The set change lineup on confirming.</returns>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_021_ReqChangeLineupOnConfirming make_002_021_ReqChangeLineupOnConfirming(Common_Lineup _teamSetting)
    {
        // The lineup is attached as is: unlike make_016_ReqSetTeamLineup, no city level is forced
        // and no team id is set.
        OBLANOR.p002_MatchOp.OBLANOR_002_021_ReqChangeLineupOnConfirming p21 = new OBLANOR.p002_MatchOp.OBLANOR_002_021_ReqChangeLineupOnConfirming();

        p21.setLineupInfo(_teamSetting);

        return p21;
    }

    /// <summary>
    /// 设置编辑状态
    /// </summary>
    /// <param name="_isEditing"></param>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_050_NotifyEditStateChangedOnConfirming make_002_050_NotifyEditStateChangedOnConfirming(bool _isEditing)
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_050_NotifyEditStateChangedOnConfirming p50 = new OBLANOR.p002_MatchOp.OBLANOR_002_050_NotifyEditStateChangedOnConfirming();
        // Carries only the editing flag; both true and false are passed through, so the same call
        // reports entering and leaving edit state.
        p50.setIsEditing(_isEditing);
        return p50;
    }

    /// <summary>
    /// 生成请求匹配状态
    /// </summary>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_080_ReqSearchStateInfo make_002_080_ReqSearchStateInfo()
    {
        // This and the two factories after it return empty messages with no fields set.
        OBLANOR.p002_MatchOp.OBLANOR_002_080_ReqSearchStateInfo p80 = new OBLANOR.p002_MatchOp.OBLANOR_002_080_ReqSearchStateInfo();
        return p80;
    }

    /// <summary>
    /// 生成查询确认准备
    /// </summary>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_081_ReqQueryCheckReadyState make_002_081_ReqQueryCheckReadyState()
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_081_ReqQueryCheckReadyState p81 = new OBLANOR.p002_MatchOp.OBLANOR_002_081_ReqQueryCheckReadyState();
        return p81;
    }

    /// <summary>
    /// 生成确认准备
    /// </summary>
    public static OBLANOR.p002_MatchOp.OBLANOR_002_082_ReqCheckReadyConfirm make_002_082_ReqCheckReadyConfirm()
    {
        OBLANOR.p002_MatchOp.OBLANOR_002_082_ReqCheckReadyConfirm p82 = new OBLANOR.p002_MatchOp.OBLANOR_002_082_ReqCheckReadyConfirm();
        return p82;
    }
}
