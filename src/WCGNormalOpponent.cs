/*
 * Builds a match opponent from a normal-room user record. The base receives the lineup, group, AI
 * flags, difficulty and voice setting. The constructor then resolves display data from reference
 * tables: name, head icon, rank name and picture, and icon background. The read-only overrides
 * return these, and isCurPlayer compares the stored uid with the logged-in account.
 */
using UnityEngine;
using ZALSALIO;
using ZALSALIO.p002_MatchOp;
using GarvaFen;

public class WCGNormalOpponent : _AWCGOpponent
{
    // 数据.
    private WCGGTextureIndex _m_tPlayerIcon = null;
    private string _m_sPlayerName = string.Empty;
    private int _m_iPlayerScore = 0;
    private int _m_iPlayerLikesNum = 0;
    private WCGGTextureIndex _m_sPlayerRankPic = null;
    private string _m_sPlayerRankName;

    private WCGIconBgk _m_iIconBgk;

    ///--------------------------------------------------------------------------------------------
    public WCGNormalOpponent(_AWCGGStageBattle _battleStage, ZALSALIO.p002_MatchOp.ZALSALIO_002_010_NormalRoomUserInfo _normalRoomPlayerInfo)
    : base(_battleStage.BattleMgr.DungeonRef, 
        _normalRoomPlayerInfo.getLineupInfo().getRaceId(), 
        _normalRoomPlayerInfo.getLineupInfo().getCityLvl(), 
        _normalRoomPlayerInfo.getGroupId(), 
        _normalRoomPlayerInfo.getLineupInfo().getActorList(), 
        _normalRoomPlayerInfo.getLineupInfo().getHeroActorList(), 
        _normalRoomPlayerInfo.getIsAI(), 
        (EWCGDifficulty)_normalRoomPlayerInfo.getAiLevel(), 0,
        _normalRoomPlayerInfo.getVoiceSetting(),_normalRoomPlayerInfo.getIsAIControl()==1 ? true : false)
    {
        // The uid goes into the base field that isCurPlayer compares with the account UID. In the
        // base call, the AI level is cast to a difficulty, auto-battle id is 0, and the AI-control
        // flag is true only when it equals 1.
        _m_lUid = _normalRoomPlayerInfo.getUid();
        _m_sPlayerName = _normalRoomPlayerInfo.getCname();
        // 头像图静态表检测.
        var _playerIconRef = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_normalRoomPlayerInfo.getIcon());
        // An icon id with no table entry leaves _m_tPlayerIcon null, and checkIcon below then
        // gives it the default icon.
        if (_playerIconRef != null)
        {
            _m_tPlayerIcon = _playerIconRef.texIcon;
        }


        // 等级静态表检测.
        var _gradesRef = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_normalRoomPlayerInfo.getGrades());
        // A grade with no table entry falls back to the gradesMap entry keyed by
        // general.default_player_icon. If that lookup also misses, the rank name and picture stay
        // null.
        if (_gradesRef == null)
        {
            _gradesRef = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(WCGSingleton<WCGRefCoreMgr>.instance.general.default_player_icon);
        }

        if (_gradesRef != null)
        {
            _m_sPlayerRankName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_gradesRef.grades_des);
            _m_sPlayerRankPic = _gradesRef.icon;
        }
        
        
        // The icon background comes from WCGIconBgkMgr using the record's background id.
        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_normalRoomPlayerInfo.getIconBgk(), true);

        WCGHeadUtility.checkIcon(ref _m_tPlayerIcon);
    }

    // 是否是当前玩家.
    public override bool isCurPlayer
    {
        // True only when this opponent's uid equals the logged-in account's UID.
        get { return WCGSingleton<LANRARIAAccountMgr>.instance.UID == _m_lUid; }
    }

    // 头像ID.
    public override WCGGTextureIndex playerHeadPic
    {
        get { return _m_tPlayerIcon; }
    }

    // 玩家名字.
    public override string playerName
    {
        get { return _m_sPlayerName; }
    }

    // 玩家排位分.
    public int playerScore
    {
        // Starts at 0 and changes only through this setter; the constructor never fills it.
        get { return _m_iPlayerScore; }
        set { _m_iPlayerScore = value; }
    }

    // 玩家被赞的数量.
    public int playerLikesNum
    {
        get { return _m_iPlayerLikesNum; }
    }

    // 玩家等级图.
    public override WCGGTextureIndex playerRankPic
    {
        get { return _m_sPlayerRankPic; }
    }

    // 玩家等级名字.
    public override string PlayerRankName
    {
        get { return _m_sPlayerRankName; }
    }

    public override WCGIconBgk iconBgk { get { return _m_iIconBgk; } }
}
