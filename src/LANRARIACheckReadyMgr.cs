/*
 * Builds a per-camp view of the players in a match ready check and tracks who has confirmed.
 * updataPlayerInfo rebuilds the camp list from the dungeon's camps, gives the i-th incoming player
 * to the camp owning the map's i-th player group, then passes the list and remaining time to
 * AllDataUpdata. setPlayerReady finds the camp holding a UID, marks that player ready (firing the
 * player's ReadyStateChg) and fires AllPlayerReady once every camp reports all ready. The query
 * and confirm methods only send requests, and retQuertSearchState turns a returned search type
 * into localized text for SearchingTypeChg.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

public class LANRARIAMatchSearchCampInfo
{
	private long _m_lCampID;
	private List<LANRARIAMatchSearchPlayerInfo> _m_lMatchSearchPlayerInfoList;
	private bool _m_bIsSelfCamp;
	private List<int> groupIDList = new List<int>();

	/// <summary>
	/// With a null camp the player list stays null, so addPlayer ignores players, PlayerInfoCount
	/// is 0 and isAllPlayerReady returns false.
	/// </summary>
	public LANRARIAMatchSearchCampInfo(WCGCampObj _campInfo)
	{
		if(_campInfo == null)return;

		_m_lCampID = _campInfo.camp_id;
		groupIDList = _campInfo.group_list;

		_m_lMatchSearchPlayerInfoList = new List<LANRARIAMatchSearchPlayerInfo>();
	}

	public long CampID
	{
		get{return _m_lCampID;}
	}
	public bool IsSelfCamp
	{
		get{return _m_bIsSelfCamp;}
	}
	public int PlayerInfoCount
	{
		get{return _m_lMatchSearchPlayerInfoList == null ? 0 : _m_lMatchSearchPlayerInfoList.Count;}
	}

	/// <summary>
	/// Null entries are skipped, so a camp with an empty list counts as all ready, while a camp
	/// built from a null object counts as not ready.
	/// </summary>
	public bool isAllPlayerReady()
	{
		if(_m_lMatchSearchPlayerInfoList == null)return false;

		LANRARIAMatchSearchPlayerInfo _player = null;
		for(int i = 0 ; i < _m_lMatchSearchPlayerInfoList.Count ; ++i)
		{
			_player = _m_lMatchSearchPlayerInfoList[i];
			if(_player == null)continue;

			if(!_player.IsReady)return false;
		}

		return true;
	}

	public LANRARIAMatchSearchPlayerInfo getPlayerInfoWithIndex(int _index)
	{
		if(_m_lMatchSearchPlayerInfoList == null ||
			_index >= _m_lMatchSearchPlayerInfoList.Count ||
			_index < 0)return null;

		return _m_lMatchSearchPlayerInfoList[_index];
	}

	/// <summary>
	/// Adding the local account's UID sets the self-camp flag, which nothing here clears; duplicate
	/// UIDs are not checked.
	/// </summary>
	public void addPlayer(LANRARIAMatchSearchPlayerInfo _playerInfo)
	{
		if(_m_lMatchSearchPlayerInfoList == null) return;
		if(_playerInfo.PlayerUID == WCGSingleton<LANRARIAAccountMgr>.instance.UID)
		{
            _m_bIsSelfCamp = true;
		}

		_m_lMatchSearchPlayerInfoList.Add(_playerInfo);
	}

	public bool checkIsSelfGroup(int _groupID)
	{
		return groupIDList == null ? false : groupIDList.Contains(_groupID);
	}

	/// <summary>
	/// Only the first player with the UID is marked; the return value lets the manager stop
	/// searching other camps.
	/// </summary>
	public bool setPlayerReady(long _UID)
	{
		if(_m_lMatchSearchPlayerInfoList == null)return false;

		LANRARIAMatchSearchPlayerInfo _player;
		for(int i = 0 ; i < _m_lMatchSearchPlayerInfoList.Count ; ++i)
		{
			_player = _m_lMatchSearchPlayerInfoList[i];
			if(_player == null)continue;

			if(_player.PlayerUID == _UID)
			{
				_player.setReady();
				return true;
			}
		}
		return false;
	}
}

public class LANRARIAMatchSearchPlayerInfo
{
	private string _m_sPlayerName;
	private bool _m_bIsReady;
	private WCGGTextureIndex _m_tPlayerIcon;
	private WCGIconBgk _m_iIconBgk;
	private long _m_lPlayerUId;
	private int _m_iGroupID;

	private System.Action<bool> _m_aReadyStateChg;

	/// <summary>
	/// With null input every field keeps its default: null name, UID 0, not ready, no icon.
	/// </summary>
	public LANRARIAMatchSearchPlayerInfo(ZALSALIO_CheckReadyPlayerInfo _playerInfo , int _groupID)
	{
		if(_playerInfo == null) return;

		_m_iGroupID = _groupID;

		_m_sPlayerName = _playerInfo.getName();
		_m_bIsReady = _playerInfo.getIsReady();
		_m_aReadyStateChg = null;
		// When no icon ref exists the icon stays at its default, and checkIcon then receives it by
		// ref either way.
		WCGPlayerIconRefObj _iconRef = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_playerInfo.getIcon());
		if(_iconRef != null)
		{
            _m_tPlayerIcon = _iconRef.texIcon;
		}
		_m_lPlayerUId = _playerInfo.getUid();
		_m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_playerInfo.getIconBgk(),true);

		WCGHeadUtility.checkIcon(ref _m_tPlayerIcon);
	}

	public string PlayerName
	{
		get{return _m_sPlayerName;}
	}
	public bool IsReady
	{
		get{return _m_bIsReady;}
	}
	public WCGGTextureIndex PlayerIcon
	{
		get{return _m_tPlayerIcon;}
	}
	public WCGIconBgk iconBgk
	{
		get{return _m_iIconBgk;}
	}
	public long PlayerUID
	{
		get{return _m_lPlayerUId;}
	}
	public int GroupID
	{
		get{return _m_iGroupID;}
	}
	public bool IsSelf
	{
		get
		{
            return _m_lPlayerUId == WCGSingleton<LANRARIAAccountMgr>.instance.UID;
		}
	}
	
	public System.Action<bool> ReadyStateChg
	{
		set {_m_aReadyStateChg = value;}
		get {return _m_aReadyStateChg;}
	}

	/// <summary>
	/// Ready only goes from false to true; the callback fires on every call, even if the player was
	/// already ready.
	/// </summary>
	public void setReady()
	{
		_m_bIsReady = true;

		if(_m_aReadyStateChg != null)
		{
			_m_aReadyStateChg(_m_bIsReady);
		}
	}
}


public class LANRARIACheckReadyMgr : WCGSingleton<LANRARIACheckReadyMgr> 
{
	/// <summary>
	/// One list is reused across updates and cleared rather than replaced, so anyone holding the
	/// list from AllDataUpdata sees later contents.
	/// </summary>
	List<LANRARIAMatchSearchCampInfo> _m_lMatchSearchPlayerInfoList;

	System.Action<List<LANRARIAMatchSearchCampInfo>,long> _m_aAllDataUpdata;
	System.Action<string> _m_aSearchingTypeChg;
	System.Action _m_aOnAllPlayerReady;

	public LANRARIACheckReadyMgr()
	{
	}

	public System.Action<List<LANRARIAMatchSearchCampInfo>,long> AllDataUpdata
	{
		set {_m_aAllDataUpdata = value;}
		get {return _m_aAllDataUpdata;}
	}
	public System.Action<string> SearchingTypeChg
	{
		set {_m_aSearchingTypeChg = value;}
		get {return _m_aSearchingTypeChg;}
	}
	public System.Action AllPlayerReady
	{
		set {_m_aOnAllPlayerReady = value;}
		get {return _m_aOnAllPlayerReady;}
	}

	/// <summary>
	/// Example: map groups [1,2,1,2] with three players puts players 0 and 2 in group 1's camp and
	/// player 1 in group 2's; the fourth group gets nobody, and players beyond the group count are
	/// dropped. If the dungeon ref is missing the list ends empty and no callback fires.
	/// </summary>
	public void updataPlayerInfo(long _dungeonID, List<ZALSALIO_CheckReadyPlayerInfo> _playerList, long _remainTimeMs)
	{
		if(_m_lMatchSearchPlayerInfoList != null)
		{
			_m_lMatchSearchPlayerInfoList.Clear();
		}
		else
		{
			_m_lMatchSearchPlayerInfoList = new List<LANRARIAMatchSearchCampInfo>();
		}

		WCGDungeonRefObj _dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_dungeonID);
		if (_dungeonRef == null) return; 

		List<WCGCampObj> _tmpCampList = _dungeonRef.camp_list;
		for (int i = 0; i < _tmpCampList.Count; i++)
		{
			WCGCampObj _tmpCampInfo = _tmpCampList[i];
			if (_tmpCampInfo == null)continue;

			_m_lMatchSearchPlayerInfoList.Add(new LANRARIAMatchSearchCampInfo(_tmpCampInfo));
		}

		LANRARIAMatchSearchCampInfo _sCampInfo;

		WCGMapRefObj _mapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_dungeonRef.mapId);
		for(int i = 0 ; i < _mapRef.player_group_list.Count ; ++i)
		{
			int _playerGroup = _mapRef.player_group_list[i];

			if(i < _playerList.Count)
			{
				// A player whose group belongs to no camp is dropped.
				_sCampInfo = _getRightCamp(_playerGroup);
				if(_sCampInfo != null)_sCampInfo.addPlayer(new LANRARIAMatchSearchPlayerInfo(_playerList[i], _playerGroup));
			}
		}

		if(_m_aAllDataUpdata != null)_m_aAllDataUpdata(_m_lMatchSearchPlayerInfoList,_remainTimeMs);
	}

	/// <summary>
	/// AllPlayerReady fires only on a call that matched a UID and left every camp ready; a null
	/// camp entry ends the search early.
	/// </summary>
	public void setPlayerReady(long _uid)
	{
		if(_m_lMatchSearchPlayerInfoList == null)return;

		LANRARIAMatchSearchCampInfo _campInfo;
		for(int i = 0 ; i < _m_lMatchSearchPlayerInfoList.Count ; ++i)
		{
			_campInfo = _m_lMatchSearchPlayerInfoList[i];
			if(_campInfo == null)return;

			if(_campInfo.setPlayerReady(_uid))
			{
				if(_m_aOnAllPlayerReady != null && _isAllPlayerReady())_m_aOnAllPlayerReady();
				break;
			}
		}
	}

	/// <summary>
	/// An empty camp list counts as all ready.
	/// </summary>
	private bool _isAllPlayerReady()
	{
		if(_m_lMatchSearchPlayerInfoList == null)return false;

		LANRARIAMatchSearchCampInfo _campInfo;
		for(int i = 0 ; i < _m_lMatchSearchPlayerInfoList.Count ; ++i)
		{
			_campInfo = _m_lMatchSearchPlayerInfoList[i];
			if(_campInfo == null)continue;

			if(!_campInfo.isAllPlayerReady())return false;
		}

		return true;
	}

	public void queryCheckState()
	{
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_002_081_ReqQueryCheckReadyState());
	}
	
	public void querySearchState()
	{
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_002_080_ReqSearchStateInfo());
	}

	public void reqCheckReadyComfirm()
	{
		WCGGSClientListener.sendMsgByLog(WCGGSWriter_002_MatchOp.make_002_082_ReqCheckReadyConfirm());
	}

	/// <summary>
	/// The number is cast to EWCGRoomType and its name (or the number itself when no member
	/// matches) is appended to the text key.
	/// </summary>
	public void retQuertSearchState(int _searchType)
	{
		if(_m_aSearchingTypeChg != null)
		{
            _m_aSearchingTypeChg(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*SearchTpye_" + (EWCGRoomType)_searchType));
		}
	}

	/// <summary>
	/// The first camp whose group list contains the group wins.
	/// </summary>
	private LANRARIAMatchSearchCampInfo _getRightCamp(int _groupID)
	{
		if(_m_lMatchSearchPlayerInfoList == null)return null;

		LANRARIAMatchSearchCampInfo _campInfo;
		for(int i = 0 ; i < _m_lMatchSearchPlayerInfoList.Count ; ++i)
		{
			_campInfo = _m_lMatchSearchPlayerInfoList[i];
			if(_campInfo == null)continue;

			if(_campInfo.checkIsSelfGroup(_groupID))
			{
				return _campInfo;
			}
		}

		return null;
	}
}
