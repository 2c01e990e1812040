/*
 * Tracks both camps in a match during its confirmation phase. WCGMatchCampPlayerData groups one
 * camp's players, puts the local player at index 0 and sets isSelfCamp when it finds them.
 * OnMatchConfirmInfoUpdate rebuilds both camps from the server message, resolves the dungeon, team
 * config and map references, sets the absolute deadline and ready count, then raises
 * onMatchInfoUpdata. The incremental handlers find a player by uid, update them and raise the
 * matching callbacks; they do nothing until both camps exist. The handlers share the
 * _m_wtempPlayer scratch field, so it holds whichever player was handled last.
 */
using ZALSALIO.p002_MatchOp;
using Common;
using System.Collections.Generic;
using UnityEngine;
using System;
using ZALSALIO;

/// <summary>
/// One camp's players, with the local player, once found, always at index 0.
/// </summary>
public class WCGMatchCampPlayerData
{
    /// <summary>
    /// Set once the local player is added; afterwards further players with the local UID are
    /// appended like any other.
    /// </summary>
    public bool isSelfCamp;
    public int campId;
    public WCGTeamMemberInfo selfPlayer;
    public List<WCGTeamMemberInfo> playerList = new List<WCGTeamMemberInfo>();
    public WCGMatchCampPlayerData(int _campId)
    {
        campId = _campId;
        playerList = new List<WCGTeamMemberInfo>();
        isSelfCamp = false;
        selfPlayer = null;
    }
    /// <summary>
    /// Builds a camp from a player list, skipping null entries. Example: [A, Self, B] becomes
    /// [Self, A, B], with selfPlayer set to Self and isSelfCamp true.
    /// </summary>
    public WCGMatchCampPlayerData(List<ZALSALIO_MatchPlayerInfo> _dataList)
    {
        playerList.Clear();
        ZALSALIO_MatchPlayerInfo tempMatchPlayerInfo = null;
        WCGTeamMemberInfo tempPlayerInfo = null;
        for (int i = 0; i < _dataList.Count; ++i)
        {
            tempMatchPlayerInfo = _dataList[i];
            if (tempMatchPlayerInfo == null)
                continue;
            tempPlayerInfo = new WCGTeamMemberInfo(tempMatchPlayerInfo);
            // Only the first player with the local UID is moved to the front; a later duplicate is
            // appended.
            if (!isSelfCamp && tempPlayerInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
            {
                isSelfCamp = true;
                selfPlayer = tempPlayerInfo;
                playerList.Insert(0, tempPlayerInfo);
            }
            else
                playerList.Add(tempPlayerInfo);
        }
    }
    /// <summary>
    /// Same ordering rule as the match-player constructor, applied to room user records.
    /// </summary>
    public WCGMatchCampPlayerData(List<ZALSALIO_002_010_NormalRoomUserInfo> campUsers)
    {
        playerList.Clear();
        ZALSALIO_002_010_NormalRoomUserInfo tempMatchPlayerInfo = null;
        WCGTeamMemberInfo tempPlayerInfo = null;
        for (int i = 0; i < campUsers.Count; ++i)
        {
            tempMatchPlayerInfo = campUsers[i];
            if (tempMatchPlayerInfo == null)
                continue;
            tempPlayerInfo = new WCGTeamMemberInfo(tempMatchPlayerInfo);
            if (!isSelfCamp && tempPlayerInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
            {
                isSelfCamp = true;
                selfPlayer = tempPlayerInfo;
                playerList.Insert(0, tempPlayerInfo);
            }
            else
                playerList.Add(tempPlayerInfo);

        }
    }

    public void AddTeamMember(WCGTeamMemberInfo _memberInfo)
    {
        // Members whose CampId differs from this camp are silently ignored; the self check here
        // asks the player manager instead of comparing UIDs.
        if (_memberInfo == null || _memberInfo.CampId != campId)
            return;
        if (!isSelfCamp && WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_memberInfo.UID))
        {
            isSelfCamp = true;
            selfPlayer = _memberInfo;
            playerList.Insert(0, _memberInfo);
        }
        else
            playerList.Add(_memberInfo);
    }

    /// <summary>
    /// Returns the first player with the given uid, or null.
    /// </summary>
    public WCGTeamMemberInfo getPlayer(long _uid)
    {
        for (int i = 0; i < playerList.Count; ++i)
        {
            if (playerList[i].UID == _uid)
                return playerList[i];
        }
        return null;
    }

    /// <summary>
    /// Counts players whose IsReady flag is set at the time of the call.
    /// </summary>
    public int getReadyCount()
    {
        int num = 0;
        for (int i = 0; i < playerList.Count; ++i)
        {
            if(playerList[i].IsReady)
                ++num;
        }
        return num;
    }


}
public class WCGMatchMgr : WCGSingleton<WCGMatchMgr>
{

    #region Data
	private WCGMatchCampPlayerData _m_dSelfCamp;
    private WCGMatchCampPlayerData _m_dEnemyCamp;
    /// <summary>
    /// Recounted from both camps on every confirm update and incremented once per confirmation
    /// message.
    /// </summary>
    private int _m_iIsReadyNum;		//玩家准备就绪数量
    /// <summary>
    /// Absolute deadline in whole realtimeSinceStartup seconds.
    /// </summary>
    private long _m_lLeftTime;		//有硬性截止
    private bool _m_bIsSelfReady;	//自己是否就绪
    /// <summary>
    /// Scratch slot reused by every handler; do not rely on it between calls.
    /// </summary>
    private WCGTeamMemberInfo _m_wtempPlayer;

	//远端服务器参数( 当前地下城/地图 以及 队伍组队限制 )
    private WCGDungeonRefObj _m_wDungeonRefObj;
    private WCGTeamConfigRefObj _m_wTeamConfigRefObj;
    private WCGMapRefObj _m_wMapRefObj;
    
    /// <summary>
    /// Formatted as "{matchId}match{campId}" for the local camp; stays empty until an update finds
    /// the local player.
    /// </summary>
    private string _m_lGroupId = string.Empty;
    #endregion

    //===========================回调================================
	/// <summary>
	/// <para>传入人物信息(变化)		</para>
	/// 改变点: 队伍信息 语音设置改变		</para>
	/// 回调需求: 如果是自己，设置自己语音功能；如果是队友，设置队友语音功能；		</para>
	/// </summary>
    public Action<WCGTeamMemberInfo> onMatchPlayerInfoChg;

	/// <summary>
	/// <para>传入人物信息(变化)		</para>
	/// 改变点: 阵容信息  是否提交阵容			</para>
	/// 回调需求: 如果是自己，设置自己阵容信息；如果是队友，设置队友队伍信息		</para>
	/// </summary>
    public Action<WCGTeamMemberInfo> onLineupChg;

	/// <summary>
	/// <para>传入人物信息(变化)		</para>
	/// 改变点: 是否需要使用语音		</para>
	/// 回调需求: 如果是自己，设置自己语音功能；如果是队友，设置队友语音功能；		</para>
	/// </summary>
	public Action<WCGTeamMemberInfo> onVoiceChg;

	/// <summary>
	/// <para>传入人物信息(变化)		</para>
	/// 改变点: 成员卡牌变化		</para>
	/// 回调需求: 如果是第一次传入英雄卡牌，出现原队伍的列表消失，显示另外一种UI;		</para>
	/// </summary>
    public Action<long> onMemberCardsChange; 

	/// <summary>
	/// <para>传入人物信息(变化)		</para>
	/// 改变点: 所有玩家准备就绪了	</para>
	/// 回调需求: 启动计时器		</para>
	/// </summary>
	public Action onMatchInfoUpdata;		

    //===========================属性访问================================
    public WCGMatchCampPlayerData selfCamp { get { return _m_dSelfCamp; } }
    public WCGMatchCampPlayerData enemyCamp { get { return _m_dEnemyCamp; } }
    public int IsReadyNum { get { return _m_iIsReadyNum; } }
    public long LeftTime { get { return _m_lLeftTime; } }
    public bool IsSelfReady { get { return _m_bIsSelfReady; } }
    public WCGDungeonRefObj dungeonRefObj { get { return _m_wDungeonRefObj; } }
    public WCGMapRefObj mapRefObj { get { return _m_wMapRefObj; } }
    public string groupId { get { return _m_lGroupId; } }


	//===========接口限制函数（）===========
	public bool IsLineUpInfoLegal()
	{
		// Missing camp, player or lineup counts as not legal; otherwise the lineup's own check
		// decides.
		if(	_m_dSelfCamp == null || 
			_m_dSelfCamp.selfPlayer == null || 
			_m_dSelfCamp.selfPlayer.LineUpInfo == null)
			return false;

		return _m_dSelfCamp.selfPlayer.LineUpInfo.IsLegal();
	}

	/// <summary>
	/// <para>自己队伍是否是超过了</para>
	/// </summary>
	/// <returns>The my self line up info beyond map limit.</returns>
	public bool IsMySelfLineUpInfoBeyondMapLimit()
	{
		// Missing data counts as over the limit. Otherwise the lineup is over when either list
		// exceeds its cap; e.g. with max_hero_count 3, four heroes return true.
		if(	_m_dSelfCamp == null ||
			_m_dSelfCamp.selfPlayer == null ||
			_m_dSelfCamp.selfPlayer.LineUpInfo == null ||
			_m_wDungeonRefObj == null ||
			_m_wTeamConfigRefObj == null
			)
			return true;

		if(	_m_dSelfCamp.selfPlayer.LineUpInfo.ActorList.Count > _m_wTeamConfigRefObj.max_army_count ||
		   	_m_dSelfCamp.selfPlayer.LineUpInfo.HeroList.Count > _m_wTeamConfigRefObj.max_hero_count   )
			return true;

		return false;
	}

    /// <summary>
    /// The own camp is searched first, then the enemy camp; null when neither has the uid.
    /// </summary>
    public string getPlayerName(long _uid)
    {
        WCGTeamMemberInfo mProfile;
        if (_m_dSelfCamp != null)
        {
            mProfile = _m_dSelfCamp.getPlayer(_uid);
            if (mProfile != null)
            {
                return mProfile.Name;
            }
        }
        if (_m_dEnemyCamp != null)
        {
            mProfile = _m_dEnemyCamp.getPlayer(_uid);
            if (mProfile != null)
            {
                return mProfile.Name;
            }
        }
        return null;
    }
    #region WCG 改变与更新 p002中  GameConst.INFO_*
    internal void OnPlayerConfirmed(long _uid)
    {
        // Confirmations are ignored until a confirm update has built both camps.
        if (_m_dSelfCamp == null || _m_dEnemyCamp == null)
            return ;
        bool _isSelfCamp = false;
        _m_wtempPlayer = _m_dSelfCamp.getPlayer(_uid);
        if (_m_wtempPlayer == null)
            _m_wtempPlayer = _m_dEnemyCamp.getPlayer(_uid);
        else
            _isSelfCamp = true;
        if (_m_wtempPlayer == null)
            return;
        // The ready count goes up by one per confirmation message received.
        _m_wtempPlayer.refreshReadyState(true);
        _m_iIsReadyNum++;
        if (_m_wtempPlayer.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
        {
            _m_bIsSelfReady = true;
        }
        if (onMatchPlayerInfoChg != null)
            onMatchPlayerInfoChg(_m_wtempPlayer);
        // onLineupChg fires only for a player in the own camp while the local player is still not
        // ready, so it never fires for the local player's own confirmation.
        if (!_m_bIsSelfReady && _isSelfCamp && onLineupChg != null)
            onLineupChg(_m_wtempPlayer);
    }

    internal void OnPlayerVoiceChg(long _uid, Common_VoiceSetting _voiceSetting)
    {
        if (_m_dSelfCamp == null || _m_dEnemyCamp == null)
            return ;
        bool _isSelfCamp = false;
        _m_wtempPlayer = _m_dSelfCamp.getPlayer(_uid);
        if (_m_wtempPlayer == null)
            _m_wtempPlayer = _m_dEnemyCamp.getPlayer(_uid);
        else
            _isSelfCamp = true;
        if (_m_wtempPlayer == null)
            return;
        _m_wtempPlayer.refreshVoiceInfo(_voiceSetting);
        if (onMatchPlayerInfoChg != null)
            onMatchPlayerInfoChg(_m_wtempPlayer);
        // onVoiceChg is raised only for teammates, never for the local player or enemies.
        if (_uid != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID && _isSelfCamp && onVoiceChg != null)
            onVoiceChg(_m_wtempPlayer);
    }

    internal void OnPlayerLineupChg(long _uid, Common_Lineup _lineupInfo)
    {
        if (_m_dSelfCamp == null || _m_dEnemyCamp == null)
            return ;
        bool _isSelfCamp = false;
        _m_wtempPlayer = _m_dSelfCamp.getPlayer(_uid);
        if (_m_wtempPlayer == null)
            _m_wtempPlayer = _m_dEnemyCamp.getPlayer(_uid);
        else
            _isSelfCamp = true;
        if (_m_wtempPlayer == null)
            return;
        _m_wtempPlayer.refreshLineUpInfo(_lineupInfo);
        if (onMatchPlayerInfoChg != null)
            onMatchPlayerInfoChg(_m_wtempPlayer);
        // Teammates' lineup changes also raise onLineupChg; the local player's and enemies' do
        // not.
        if (_uid != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID && _isSelfCamp && onLineupChg != null)
            onLineupChg(_m_wtempPlayer);
    }

    internal void OnPlayerEditorLineupStateChg(long _uid, bool _isEditor)
    {
        if (_m_dSelfCamp == null || _m_dEnemyCamp == null)
            return;
        // Lineup editing state is only tracked for the own camp; enemy uids are ignored.
        _m_wtempPlayer = _m_dSelfCamp.getPlayer(_uid);
        if (_m_wtempPlayer == null)
            return;
        _m_wtempPlayer.refreshEditorLineupInfoState(_isEditor);
        if (_uid != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID && onLineupChg != null)
            onLineupChg(_m_wtempPlayer);
    }
    /// <summary>
    /// <para>保存比赛双方当前信息</para>
    /// </summary>
    /// <param name="_msg">消息体</param>
    internal void OnMatchConfirmInfoUpdate(ZALSALIO_002_020_OnMatchConfirmInfoUpdate _msg)
    {
        _m_iIsReadyNum = 0;
        // The expiry is integer-divided to seconds and added to the truncated realtime. Example:
        // 45500 ms at realtime 120.7 gives 45 + 120 = 165.
        _m_lLeftTime = _msg.getExpiredTime() / 1000 + (long)Time.realtimeSinceStartup;

		// Team config and map are only looked up when the dungeon is found; otherwise they keep
		// their earlier values.
		_m_wDungeonRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_msg.getDungeonId());
		if(_m_wDungeonRefObj != null)
		{
			_m_wTeamConfigRefObj = WCGSingleton<WCGRefCoreMgr>.instance.teamConfigMap.getRef( _m_wDungeonRefObj.team_config_id );
			_m_wMapRefObj = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_m_wDungeonRefObj.mapId);
		}

        // Players are grouped into camps by CampId, and each camp is created on the first member
        // seen.
        Dictionary<int, WCGMatchCampPlayerData> _lDicCamp = new Dictionary<int, WCGMatchCampPlayerData>();
        ZALSALIO_MatchPlayerInfo _lMatchPlayerInfo = null;
        WCGTeamMemberInfo _lPlayerInfo = null;

        for (int i = 0; i < _msg.getPlayerList().Count; ++i)
        {
            _lMatchPlayerInfo = _msg.getPlayerList()[i];
            if (_lMatchPlayerInfo == null)
                continue;
            _lPlayerInfo = new WCGTeamMemberInfo(_lMatchPlayerInfo);
            if (!_lDicCamp.ContainsKey(_lPlayerInfo.CampId))
                _lDicCamp[_lPlayerInfo.CampId] = new WCGMatchCampPlayerData(_lPlayerInfo.CampId);

            _lDicCamp[_lPlayerInfo.CampId].AddTeamMember(_lPlayerInfo);
        }
        // The camp holding the local player becomes the own camp; every other camp is assigned to
        // the enemy slot, so with more than two camps the one enumerated last is kept.
        foreach (WCGMatchCampPlayerData tempMatchCloud in _lDicCamp.Values)
        {
            if (tempMatchCloud.isSelfCamp)
            {
                _m_dSelfCamp = tempMatchCloud;
                _m_lGroupId = string.Format("{0}match{1}", _msg.getMatchId(), tempMatchCloud.campId);
            }
            else
                _m_dEnemyCamp = tempMatchCloud;
        }

        // Both checks stop before ready counting and the update callback, so listeners are not
        // told about an incomplete match.
        if (_m_dSelfCamp == null || _m_dEnemyCamp == null)
        {
            Debug.LogError("出错了，_m_dSelfCamp == null || _m_dEnemyCamp == null");
            return;
        }
        if (_m_dSelfCamp.playerList.Count == 0 || _m_dEnemyCamp.playerList.Count == 0)
        {
            Debug.LogError("出错了，_m_dSelfCamp.playerList.Count == 0 || _m_dEnemyCamp.playerList.Count == 0");
            return;
        }
        // The local ready flag and the ready count are rebuilt from the server's per-player state.
        _m_bIsSelfReady = _m_dSelfCamp.selfPlayer != null && _m_dSelfCamp.selfPlayer.IsReady;
        _m_iIsReadyNum += _m_dSelfCamp.getReadyCount();
        _m_iIsReadyNum += _m_dEnemyCamp.getReadyCount();
        
        if (onMatchInfoUpdata != null) onMatchInfoUpdata();
    }

    internal void AddMemberCardByRandomCardsSelect(long _uid, Common_ActorInfo _actorInfo)
    {
        if (_m_dSelfCamp == null)
            return;
        _m_wtempPlayer = _m_dSelfCamp.getPlayer(_uid);
        if (_m_wtempPlayer == null)
            return;
        // The card is added straight to the member's lineup; onMemberCardsChange is raised with
        // the uid only when that member is a teammate.
        _m_wtempPlayer.LineUpInfo.AddCard(_actorInfo);
        if (_uid != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID && onMemberCardsChange != null)
            onMemberCardsChange(_uid);
    }
    #endregion
}
