/// <summary>
/// Builds a replay participant from one room user record. The constructor feeds the lineup's race,
/// city level, actors and heroes, plus the group, AI flag and AI level, into the base opponent. It
/// then resolves the portrait, rank name, rank picture and frame from reference tables. Unlike the
/// PVE opponent, whether this is the viewer is fixed by the caller and not derived from the uid.
/// </summary>
public class WCGReplayOpponent : _AWCGOpponent {
    private WCGGTextureIndex _m_tPlayerIcon;
    private WCGIconBgk _m_iIconBgk;

    /// <summary>
    /// Starts at 0 and changes only through the public setter of playerScore.
    /// </summary>
    private int _m_iPlayerScore;
    private int _m_iPlayerLikesNum;

    private WCGGTextureIndex _m_sPlayerRankPic;
    private bool _m_bIsCurPlayer;
    private string _m_sPlayerRankName;

    /// <summary>
    /// Starts as an empty string, and the constructor replaces it with the user's cname.
    /// </summary>
    private string _m_sPlayerName = string.Empty;

    public WCGReplayOpponent(_AWCGGStageBattle _battleStage, global::ZALSALIO.p002_MatchOp.ZALSALIO_002_010_NormalRoomUserInfo _normalRoomPlayerInfo, bool _isCurPlayer)
        : base(
            _battleStage.BattleMgr.DungeonRef, 
            _normalRoomPlayerInfo.getLineupInfo().getRaceId(),
            _normalRoomPlayerInfo.getLineupInfo().getCityLvl(), 
            _normalRoomPlayerInfo.getGroupId(), 
            _normalRoomPlayerInfo.getLineupInfo().getActorList(), 
            _normalRoomPlayerInfo.getLineupInfo().getHeroActorList(),
            _normalRoomPlayerInfo.getIsAI(), 
            (EWCGDifficulty)_normalRoomPlayerInfo.getAiLevel(), 
            0, 
            _normalRoomPlayerInfo.getVoiceSetting(),
            false
        ) {
        _m_lUid = _normalRoomPlayerInfo.getUid();
        _m_sPlayerName = _normalRoomPlayerInfo.getCname();
        _m_bIsCurPlayer = _isCurPlayer;

        // An AI with icon id 0 gets a robot portrait by AI level, clamped to the last slot, so
        // level 2 gives slot 1. Any other user looks up the icon id in the player icon table. A
        // missing id is logged and leaves the portrait unset until checkIcon.
        if (_normalRoomPlayerInfo.getIsAI() && _normalRoomPlayerInfo.getIcon() == 0L) {
            System.Collections.Generic.List<WCGGTextureIndex> _tmpList = WCGSingleton<WCGRefCoreMgr>.instance.general.robot_icon_list;
            int _difficultyIdx = _normalRoomPlayerInfo.getAiLevel() - 1;
            if (_tmpList != null && _tmpList.Count > 0) {
                if (_difficultyIdx >= _tmpList.Count) {
                    _m_tPlayerIcon = _tmpList[_tmpList.Count - 1];
                } else {
                    _m_tPlayerIcon = _tmpList[_difficultyIdx];
                }
            }
        } else {
            WCGPlayerIconRefObj _sIcon = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_normalRoomPlayerInfo.getIcon());
            if (_sIcon != null) {
                _m_tPlayerIcon = _sIcon.texIcon;
            } else {
                UnityEngine.Debug.LogError("服务器下发的玩家头像id在静态表查找不到数据." + _normalRoomPlayerInfo.getIcon());
            }
        }

        // An unknown grade falls back to the grade whose id equals general.default_player_icon. If
        // that is missing too, the rank name and picture stay null.
        WCGGradesRefObj _sGrades = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_normalRoomPlayerInfo.getGrades());
        if (_sGrades == null) {
            _sGrades = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(WCGSingleton<WCGRefCoreMgr>.instance.general.default_player_icon);
        }

        if (_sGrades != null) {
            _m_sPlayerRankName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_sGrades.grades_des);
            _m_sPlayerRankPic = _sGrades.icon;
        }

        // The frame comes from the icon frame manager using the user's frame id, whether or not
        // the user is an AI.
        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_normalRoomPlayerInfo.getIconBgk(), true);

        WCGHeadUtility.checkIcon(ref _m_tPlayerIcon);
    }

    /// <summary>
    /// This is fixed at construction from the caller's flag and never recomputed from the uid.
    /// </summary>
    public override bool isCurPlayer {
        get {
            return _m_bIsCurPlayer;
        }
    }

    public override WCGGTextureIndex playerHeadPic {
        get {
            return _m_tPlayerIcon;
        }
    }

    public override string playerName {
        get {
            return _m_sPlayerName;
        }
    }

    public int playerScore {
        get {
            return _m_iPlayerScore;
        }
        set {
            _m_iPlayerScore = value;
        }
    }

    public int playerLikesNum {
        get {
            return _m_iPlayerLikesNum;
        }
    }

    public override WCGGTextureIndex playerRankPic {
        get {
            return _m_sPlayerRankPic;
        }
    }

    public override string PlayerRankName {
        get {
            return _m_sPlayerRankName;
        }
    }

    public override WCGIconBgk iconBgk {
        get {
            return _m_iIconBgk;
        }
    }
}
