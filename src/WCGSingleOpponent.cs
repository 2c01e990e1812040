/*
 * Opponent used by the single battle stage. It passes the stage's dungeon reference, race, the
 * fixed value 1, group, actor and hero lists, AI flag, difficulty, auto-battle id and voice
 * setting to the base class, and keeps a uid. `isCurPlayer` compares that uid with the local
 * account. The display properties return a fixed name and the local player's icon, grade and icon
 * background for every instance, including AI ones.
 */
using System.Collections.Generic;
using Common;

public class WCGSingleOpponent : _AWCGOpponent {
    private WCGGStageBattleSingle _m_stStageTestBattle;

    public WCGSingleOpponent(WCGGStageBattleSingle _stage, int _groupId, long _raceId, List<Common_ActorInfo> _actorIds, List<Common_ActorInfo> _heroIds, bool _isAI, EWCGDifficulty _difficulty, int _autoBattleID, long _uid = 0, Common_VoiceSetting _voiceSetting = null)
        : base(_stage.BattleMgr.DungeonRef, _raceId, 1, _groupId, _actorIds, _heroIds, _isAI, _difficulty, _autoBattleID, _voiceSetting) {
            // A uid of 0 means the local account; any other uid is kept as given.
            _m_lUid = _uid;
            if (_uid == 0) {
                _m_lUid = WCGSingleton<LANRARIAAccountMgr>.instance.UID;
            }
	}
    /// <summary>
    /// The local player (uid 0, replaced by the account UID) is true here; an AI is true only if
    /// its given uid equals the account UID.
    /// </summary>
    public override bool isCurPlayer {
        get {
            return _m_lUid == WCGSingleton<LANRARIAAccountMgr>.instance.UID;
        }
    }
    public override string playerName {
        get {
            return "WCG";
        }
    }
    public override WCGGTextureIndex playerHeadPic {
        get {
            return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.CurIcon;
        }
    }
    public override WCGGTextureIndex playerRankPic {
        get {
            return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.CurGrades;
        }
    }
    public override string PlayerRankName {
        get {
            return null;
        }
    }
    public override WCGIconBgk iconBgk {
        get {
            return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk;
        }
    }
}
