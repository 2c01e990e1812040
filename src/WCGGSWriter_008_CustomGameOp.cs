/*
 * Builds the client request objects for custom games. These cover setting up and configuring
 * rooms, invitations, slots, robots, readiness, slot exchanges, room search and joining, and
 * leaving observation. Most factories only create a request and copy arguments through its
 * setters, casting enum arguments to their integer values. The line-up request differs: one
 * overload takes a ready lineup, and the other assembles it from actor and hero id lists by asking
 * the card-info and card-skin singletons for each id's level and skin. No factory sends anything;
 * the caller sends the returned request.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using OBLANOR;
using OBLANOR.p008_CustomGameOpt;

/// <summary>
/// 封装C2GS沙箱敏感协议，模块8
/// C2GS:CustomGame Operation
/// </summary>
public static class WCGGSWriter_008_CustomGameOp {
	
	//__BEGIN__GEN_SERVICE_008_CustomGameOp_HERE__
    public static OBLANOR_008_001_ReqSetupCustomTeam make_008_001_ReqSetupCustomTeam(long _dugeonId, EWCGCustomMatchType _matchType, int _minGrade, string _passWord, bool _isCanOb, bool _isEquite) {
        // The match type is cast to its integer value. The password and the IsCanOb and IsEquite
        // flags are copied as given.
        OBLANOR_008_001_ReqSetupCustomTeam obj_8001 = new OBLANOR_008_001_ReqSetupCustomTeam();
        obj_8001.setDungeonId(_dugeonId);
        obj_8001.setMatchType((int)_matchType);
        obj_8001.setMinGrade(_minGrade);
        obj_8001.setPassword(_passWord);
        obj_8001.setIsCanOb(_isCanOb);
        obj_8001.setIsEquite(_isEquite);
        return obj_8001;
    }

    public static OBLANOR_008_002_ReqInviteIntoCustomTeam make_008_002_ReqInviteIntoCustomTeam(long _targetUid, int _slotId) {
        OBLANOR_008_002_ReqInviteIntoCustomTeam obj_8002 = new OBLANOR_008_002_ReqInviteIntoCustomTeam();
        obj_8002.setTargetUid(_targetUid);
        obj_8002.setSlotId(_slotId);
        return obj_8002;
    }

    public static OBLANOR_008_003_ReqRejectJoinCustomTeam make_008_003_ReqRejectJoinCustomTeam(long _inviteSerialize, long _roomId, bool _isAutoReject) {
        OBLANOR_008_003_ReqRejectJoinCustomTeam obj_8003 = new OBLANOR_008_003_ReqRejectJoinCustomTeam();
        obj_8003.setInviteSerialize(_inviteSerialize);
        obj_8003.setRoomId(_roomId);
        // The reject flag travels as an integer: an automatic rejection is sent as 1, any other as
        // 0.
        if (_isAutoReject == true) {
            obj_8003.setRejectType(1);
        } else {
            obj_8003.setRejectType(0);
        }
        return obj_8003;
    }

    public static OBLANOR_008_004_ReqAcceptJoinCustomTeam make_008_004_ReqAcceptJoinCustomTeam(long _inviteSerialize, long _roomId) {
        OBLANOR_008_004_ReqAcceptJoinCustomTeam obj_8004 = new OBLANOR_008_004_ReqAcceptJoinCustomTeam();
        obj_8004.setRoomId(_roomId);
        obj_8004.setInviteSerialize(_inviteSerialize);
        return obj_8004;
    }

    public static OBLANOR_008_005_ReqSetCustomTeamLineUp make_008_005_ReqSetCustomTeamLineUp(Common_Lineup _teamSetting) {
        OBLANOR_008_005_ReqSetCustomTeamLineUp obj_8005 = new OBLANOR_008_005_ReqSetCustomTeamLineUp();
        // Sets city level 1 on the supplied lineup before attaching it, the same level the other
        // overload uses. Any city level the caller chose is replaced.
        _teamSetting.setCityLvl(1);
        obj_8005.setLineupInfo(_teamSetting);
        return obj_8005;
    }

    public static OBLANOR_008_005_ReqSetCustomTeamLineUp make_008_005_ReqSetCustomTeamLineUp(long _teamConfigID, long _raceId, List<long> _actorList, List<long> _heroList, long _houseActorId, long _bowTowerActorId, long _teamID) {
        // Assembles the lineup from ids. Entries go into the actor list in this order: actors from
        // _actorList, then the house actor, then the bow-tower actor. Heroes go into a separate
        // hero list. Both lists must be non-null because their Count is read directly.
        Common_Lineup teamSetting = new Common_Lineup();
        teamSetting.setRaceId(_raceId);
        teamSetting.setCityLvl(1);

        Common_ActorInfo actorInfo = null;
        WCGCardInfo cardInfo = null;
        long actorId = 0;
        // Each actor id is looked up in the card-info singleton, and ids with no card info are
        // skipped silently, so the lineup can hold fewer actors than were passed. Example: {101,
        // 102}, where only 101 has card info, yields one actor entry for 101.
        for (int i = 0; i < _actorList.Count; ++i) {
            actorId = _actorList[i];
            cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(actorId);
            if (cardInfo == null) {
                continue;
            }
            // A new actor info is created per entry, so list items never share an instance even
            // though the local variable is reused.
            actorInfo = new Common_ActorInfo();
            actorInfo.setActorId(actorId);
            actorInfo.setLvl(cardInfo.cardLevel);
            actorInfo.setSkin_id(WCGSingleton<WCGCardSkinMgr>.instance.getSkinByActor(actorId));
            teamSetting.addActorList(actorInfo);
        }

        // Zero means no house actor. Unlike card actors, the house and bow-tower actors are not
        // looked up; they get a fixed level 1 and no skin. Continuing the example, a house id of 5
        // and a bow-tower id of 0 give the actor list [101, 5].
        if (_houseActorId != 0) {
            actorInfo = new Common_ActorInfo();
            actorInfo.setActorId(_houseActorId);
            actorInfo.setLvl(1);
            teamSetting.addActorList(actorInfo);
        }

        if (_bowTowerActorId != 0) {
            actorInfo = new Common_ActorInfo();
            actorInfo.setActorId(_bowTowerActorId);
            actorInfo.setLvl(1);
            teamSetting.addActorList(actorInfo);
        }

        // Heroes follow the same lookup-and-skip rule as actors but land in the hero actor list,
        // after all other entries are in place.
        for (int i = 0; i < _heroList.Count; ++i) {
            actorId = _heroList[i];
            cardInfo = WCGSingleton<WCGCardInfoMgr>.instance.getCardInfo(actorId);
            if (cardInfo == null) {
                continue;
            }
            actorInfo = new Common_ActorInfo();
            actorInfo.setActorId(actorId);
            actorInfo.setLvl(cardInfo.cardLevel);
            actorInfo.setSkin_id(WCGSingleton<WCGCardSkinMgr>.instance.getSkinByActor(actorId));
            teamSetting.addHeroActorList(actorInfo);
        }

        // The request is created only after the lineup is complete, and it also carries the team
        // config id.
        OBLANOR_008_005_ReqSetCustomTeamLineUp obj_8005 = new OBLANOR_008_005_ReqSetCustomTeamLineUp();
        obj_8005.setLineupInfo(teamSetting);
        obj_8005.setTeamConfigID(_teamConfigID);
        return obj_8005;
    }

    public static OBLANOR_008_006_ReqQueryCustomTeamInfo make_008_006_ReqQueryCustomTeamInfo() {
        OBLANOR_008_006_ReqQueryCustomTeamInfo obj_8006 = new OBLANOR_008_006_ReqQueryCustomTeamInfo();
        return obj_8006;
    }

    public static OBLANOR_008_007_ReqAddCustomTeamRobot make_008_007_ReqAddCustomTeamRobot(int _slotId) {
        OBLANOR_008_007_ReqAddCustomTeamRobot obj_8007 = new OBLANOR_008_007_ReqAddCustomTeamRobot();
        obj_8007.setSlotId(_slotId);
        return obj_8007;
    }

    public static OBLANOR_008_008_ReqLeaveCustomTeam make_008_008_ReqLeaveCustomTeam(int _slotId) {
        OBLANOR_008_008_ReqLeaveCustomTeam obj_8008 = new OBLANOR_008_008_ReqLeaveCustomTeam();
        // This request's slot setter is setSlot, unlike the setSlotId used by the robot, kick and
        // exchange requests.
        obj_8008.setSlot(_slotId);
        return obj_8008;
    }

    public static OBLANOR_008_009_ReqStartCustomGame make_008_009_ReqStartCustomGame() {
        OBLANOR_008_009_ReqStartCustomGame obj_8009 = new OBLANOR_008_009_ReqStartCustomGame();
        return obj_8009;
    }

    public static OBLANOR_008_010_ReqCustomTeamSetReady make_008_010_ReqCustomTeamSetReady(bool _isReady) {
        OBLANOR_008_010_ReqCustomTeamSetReady obj_8010 = new OBLANOR_008_010_ReqCustomTeamSetReady();
        obj_8010.setIsReady(_isReady);
        return obj_8010;
    }

    public static OBLANOR_008_011_ReqKickCustomTeamMember make_008_011_ReqKickCustomTeamMember(int _slotId) {
        OBLANOR_008_011_ReqKickCustomTeamMember obj_8011 = new OBLANOR_008_011_ReqKickCustomTeamMember();
        obj_8011.setSlotId(_slotId);
        return obj_8011;
    }

    public static OBLANOR_008_012_ReqExchangeWithSlot make_008_012_ReqExchangeWithSlot(int _slotId) {
        OBLANOR_008_012_ReqExchangeWithSlot obj_8012 = new OBLANOR_008_012_ReqExchangeWithSlot();
        obj_8012.setSlotId(_slotId);
        return obj_8012;
    }

    public static OBLANOR_008_013_ReqCancelExchangeWithSlot make_008_013_ReqCancelExchangeWithSlot() {
        OBLANOR_008_013_ReqCancelExchangeWithSlot obj_8013 = new OBLANOR_008_013_ReqCancelExchangeWithSlot();
        return obj_8013;
    }

    public static OBLANOR_008_014_ReqAgreeWithExchang make_008_014_ReqAgreeWithExchang() {
        OBLANOR_008_014_ReqAgreeWithExchang obj_8014 = new OBLANOR_008_014_ReqAgreeWithExchang();
        return obj_8014;
    }

    public static OBLANOR_008_015_ReqRejectWithExchange make_008_015_ReqRejectWithExchange() {
        OBLANOR_008_015_ReqRejectWithExchange obj_8015 = new OBLANOR_008_015_ReqRejectWithExchange();
        return obj_8015;
    }

    /// <summary>
    /// The difficulty is cast to its integer value and sent as the robot's level. The race id is
    /// sent alongside the random-race flag even when that flag is true.
    /// </summary>
    public static OBLANOR_008_016_ReqChangeRobotSetting make_008_016_ReqChangeRobotSetting(int _slotId, long _raceId, EWCGDifficulty _type, bool _isRandomRaceId) {
        OBLANOR_008_016_ReqChangeRobotSetting obj_8016 = new OBLANOR_008_016_ReqChangeRobotSetting();
        obj_8016.setIsRandomRace(_isRandomRaceId);
        obj_8016.setLevel((int)_type);
        obj_8016.setRace(_raceId);
        obj_8016.setSlotId(_slotId);
        return obj_8016;
    }

    public static OBLANOR_008_017_ReqExitOb make_008_017_ReqExitOb() {
        OBLANOR_008_017_ReqExitOb obj_8017 = new OBLANOR_008_017_ReqExitOb();
        return obj_8017;
    }


    /// <summary>
    /// Room lists are requested per match type and page, and the page number is passed through
    /// without range checks.
    /// </summary>
    public static OBLANOR_008_018_ReqCustomRoomList make_008_018_ReqCustomRoomList(EWCGCustomMatchType _matchType, int _page) {
        OBLANOR_008_018_ReqCustomRoomList obj = new OBLANOR_008_018_ReqCustomRoomList();
        obj.setType((int)_matchType);
        obj.setPage(_page);
        return obj;
    }

    /// <summary>
    /// Carries the same room settings as the setup request except the match type, which this
    /// request does not set.
    /// </summary>
    public static OBLANOR_008_019_ReqConfigCustomRoom make_008_019_ReqConfigCustomRoom(long _dungeonId, int _minGrade, string _password, bool _isCanOb, bool _isEquite) {
        OBLANOR_008_019_ReqConfigCustomRoom obj = new OBLANOR_008_019_ReqConfigCustomRoom();
        obj.setDungeonId(_dungeonId);
        obj.setMinGrade(_minGrade);
        obj.setPassword(_password);
        obj.setIsCanOb(_isCanOb);
        obj.setIsEquite(_isEquite);
        return obj;
    }

    public static OBLANOR_008_020_ReqSearchCustomRoom make_008_020_ReqSearchCustomRoom(long _roomId) {
        OBLANOR_008_020_ReqSearchCustomRoom obj = new OBLANOR_008_020_ReqSearchCustomRoom();
        obj.setRoomid(_roomId);
        return obj;
    }

    public static OBLANOR_008_021_ReqQuickJoinCustomRoom make_008_021_ReqQuickJoinCustomRoom() {
        return new OBLANOR_008_021_ReqQuickJoinCustomRoom();
    }

    /// <summary>
    /// The password travels with a separate flag saying whether one was entered. The request
    /// therefore records that choice independently of the password string itself.
    /// </summary>
    public static OBLANOR_008_022_ReqJoinCustomRoom make_008_022_ReqJoinCustomRoom(long _roomId, string _password, bool _hasInputPasswrod) {
        OBLANOR_008_022_ReqJoinCustomRoom obj = new OBLANOR_008_022_ReqJoinCustomRoom();
        obj.setRoomId(_roomId);
        obj.setPassword(_password);
        obj.setHasInputPassword(_hasInputPasswrod);
        return obj;
    }

    public static OBLANOR_008_023_ReqNotifyEditStateOnCustom make_008_023_ReqNotifyEditStateOnCustom(bool _isEditing) {
        OBLANOR_008_023_ReqNotifyEditStateOnCustom obj = new OBLANOR_008_023_ReqNotifyEditStateOnCustom();
        obj.setIsEditing(_isEditing);
        return obj;
    }

	//__END__GEN_SERVICE_008_CustomGameOp_HERE__
}// end of WCGGSWriter_008_CustomGameOp
