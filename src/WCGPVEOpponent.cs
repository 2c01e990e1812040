/// <summary>
/// Describes one side of a PVE battle, either the local account or a robot. The constructor passes
/// a city level of 1 and the given lineups to the base opponent, resolves the uid, and picks a
/// portrait and frame. The properties take name, rank picture and portrait from the player's
/// profile when the uid matches the current account, and fixed robot values otherwise.
/// </summary>
public class WCGPVEOpponent : _AWCGOpponent {
    private WCGGStageBattleSingle _m_stStageTestBattle;

    private WCGGTextureIndex _m_sPlayerIcon;

    private WCGIconBgk _m_iIconBgk;

    public WCGPVEOpponent(
        WCGGStageBattlePVE _stage,
        int _groupId,
        long _raceId,
        System.Collections.Generic.List<global::Common.Common_ActorInfo> _actorIds,
        System.Collections.Generic.List<global::Common.Common_ActorInfo> _heroIds,
        bool _isAI,
        EWCGDifficulty _difficulty,
        int _autoBattleID,
        long _uid = 0L,
        global::Common.Common_VoiceSetting _voiceSetting = null
    )
        : base(
            _stage.BattleMgr.DungeonRef, 
            _raceId, 
            1, 
            _groupId, 
            _actorIds,
            _heroIds, 
            _isAI, 
            _difficulty, 
            _autoBattleID,
            _voiceSetting,
            false
        ) {
        // A uid of zero means "the local account", so isCurPlayer below compares equal and the
        // player's own icon and name are used; any other uid is kept as given.
        _m_lUid = _uid;
        if (_uid == 0L) {
            _m_lUid = WCGSingleton<LANRARIAAccountMgr>.instance.UID;
        }

        if (isCurPlayer) {
            _m_sPlayerIcon = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.CurIcon;
            _m_iIconBgk = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk;
        } else {
            System.Collections.Generic.List<WCGGTextureIndex> _tmpList = WCGSingleton<WCGRefCoreMgr>.instance.general.robot_icon_list;
            // Difficulty 1 maps to slot 0. A difficulty past the end of the list uses the last
            // portrait, so difficulty 5 with three portraits gives slot 2.
            int _difficultyIdx = (int)_difficulty - 1;
            // If the robot portrait list is null or empty, the icon stays unset. checkIcon below
            // then gives it the default icon.
            if (_tmpList != null && _tmpList.Count > 0) {
                if (_difficultyIdx >= _tmpList.Count) {
                    _m_sPlayerIcon = _tmpList[_tmpList.Count - 1];
                } else {
                    _m_sPlayerIcon = _tmpList[_difficultyIdx];
                }
            }

            // Robots always get the player's default frame, whatever the difficulty.
            _m_iIconBgk = WCGSingleton<WCGPlayerMgr>.instance.playerInfo.defaultIconBgk;
        }

        WCGHeadUtility.checkIcon(ref _m_sPlayerIcon);
    }

    /// <summary>
    /// The check is made live against the current account UID, so it follows that UID if it changes
    /// after construction.
    /// </summary>
    public override bool isCurPlayer {
        get {
            return _m_lUid == WCGSingleton<LANRARIAAccountMgr>.instance.UID;
        }
    }

    public override WCGGTextureIndex playerHeadPic {
        get {
            return _m_sPlayerIcon;
        }
    }

    public override string playerName {
        get {
            // Robots all share the fixed name "WCG".
            return isCurPlayer ? WCGSingleton<WCGPlayerMgr>.instance.playerInfo.PlayerName : "WCG";
        }
    }

    public override WCGGTextureIndex playerRankPic {
        get {
            // Robots have no rank picture, and PlayerRankName below is null for every PVE
            // opponent.
            return isCurPlayer ? WCGSingleton<WCGPlayerMgr>.instance.playerInfo.CurGrades : null;
        }
    }

    public override string PlayerRankName {
        get {
            return null;
        }
    }

    public override WCGIconBgk iconBgk {
        get {
            return _m_iIconBgk;
        }
    }
}
