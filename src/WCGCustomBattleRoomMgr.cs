/*
 * Keeps the client state of the custom-battle lobby as one singleton and sends its requests to the
 * server. A list reply replaces the current page of rooms, sorts it, broadcasts it through WinMsg
 * and restarts the auto-refresh countdown. A per-frame task created in the constructor counts down
 * and invokes onAutoReqRefreshRoomList once, then stays idle until the next list reply rearms it.
 * Search replies fill a separate list and flag. Battle configs are built from reference data per
 * match type on first request and cached until clear. The request methods only send messages and
 * change no local state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Common;
using ZALSALIO.p008_CustomGameOpt;

//
//	class WCGCustomBattleRoomMgr 
//	:
//	自定义战局大厅管理器
//	
public class WCGCustomBattleRoomMgr : WCGSingleton<WCGCustomBattleRoomMgr>
{
    //========================== 变量 ============================
    //---------列表相关
    private EWCGCustomMatchType _m_eMatchType;
    /// <summary>
    /// Page values are copied from the latest list reply and are not checked against each other
    /// here.
    /// </summary>
    private Int32 _m_iCurPage;
    private Int32 _m_iTotalPage;
    private List<WCGCustomBattleRoomInfo> _m_lRoomList = new List<WCGCustomBattleRoomInfo>();

    //---------搜索相关
    private List<WCGCustomBattleRoomInfo> _m_lSearchRoomList = new List<WCGCustomBattleRoomInfo>();
    /// <summary>
    /// Set to true by a search reply, even an empty one; only resetSearch, or clear through it,
    /// sets it back to false.
    /// </summary>
    private Boolean _m_bHasSearchResult;

    //---------刷新相关
    private Single _m_fDoneUseRefreshButtonCDTime;
    private Int32 use_refresh_button_cd_cfg = 3;
    /// <summary>
    /// Whole seconds, because the clock is truncated to Int64 when this is set and when it is
    /// checked.
    /// </summary>
    private Int64 _m_lNextRefreshRoomListTime;
    /// <summary>
    /// The default of 5 is replaced in the constructor by the configured value, which is raised to
    /// at least 5.
    /// </summary>
    private Int32 auto_refresh_room_list_cd = 5;

    //---------房间等级限制相关
    private List<WCGGradesRefObj> _m_lJoinGradeList = new List<WCGGradesRefObj>();

    //---------战局相关
    private Dictionary<EWCGCustomMatchType, List<CustomBattleInfo>> _m_dCustomBattleMap;
    /// <summary>
    /// Holds the default battle for the three match types the constructor registers; no other type
    /// has an entry.
    /// </summary>
    private Dictionary<EWCGCustomMatchType, CustomBattleInfo> _m_dDefaultMap;

    //---------自动倒计时相关
    private Boolean _m_bIsStopTickNextRefresh;
    /// <summary>
    /// Holds the seconds left before the auto refresh; it is reset to the full cooldown when
    /// rearmed and recomputed each frame while ticking.
    /// </summary>
    private Int64 _m_lLeftTime;
    private WCGMonoTaskFrameCall _m_ftFrameTask;
    /// <summary>
    /// Invoked once each time the countdown reaches zero; it is skipped when it is null.
    /// </summary>
    public Action onAutoReqRefreshRoomList;

	//=========================== 方法 ============================
	public WCGCustomBattleRoomMgr ()
	{
        // Keeps the configured order of grade ids, which getLastGrade and getNextGrade rely on to
        // step through grades.
        _m_lJoinGradeList = new List<WCGGradesRefObj>();
        for(int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.general.custom_battle_join_room_grades.Count; i++)
        {
            _m_lJoinGradeList.Add(WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(
                WCGSingleton<WCGRefCoreMgr>.instance.general.custom_battle_join_room_grades[i]));
        }

		_m_dDefaultMap = new Dictionary<EWCGCustomMatchType, CustomBattleInfo>();

		// Each default comes from the matchBaseInfoMap entry keyed by the constant shown; its
		// default_dungeon is used as the key into customBattleMap and the result is wrapped in a
		// CustomBattleInfo.
		_m_dDefaultMap.Add(EWCGCustomMatchType.ONE_TO_ONE, new CustomBattleInfo(
			WCGSingleton<WCGRefCoreMgr>.instance.customBattleMap.getRef(
				WCGSingleton<WCGRefCoreMgr>.instance.matchBaseInfoMap.getRef(1).default_dungeon)
			));

		_m_dDefaultMap.Add(EWCGCustomMatchType.TWO_TO_TWO, new CustomBattleInfo(
			WCGSingleton<WCGRefCoreMgr>.instance.customBattleMap.getRef(
				WCGSingleton<WCGRefCoreMgr>.instance.matchBaseInfoMap.getRef(2).default_dungeon)
			));
	
		_m_dDefaultMap.Add(EWCGCustomMatchType.THREE_TO_THREE, new CustomBattleInfo(
			WCGSingleton<WCGRefCoreMgr>.instance.customBattleMap.getRef(
				WCGSingleton<WCGRefCoreMgr>.instance.matchBaseInfoMap.getRef(3).default_dungeon)
			));
			
		// The dictionary uses a dedicated comparer for the enum keys instead of the default one.
		_m_dCustomBattleMap = new Dictionary<EWCGCustomMatchType, List<CustomBattleInfo>>(new EWCGCustomMatchTypeComparer());

		// The configured value is raised to at least 5: a configured 3 gives 5, while a configured
		// 8 stays 8.
		auto_refresh_room_list_cd = Mathf.Max(WCGSingleton<WCGRefCoreMgr>.instance.general.custom_room_auto_refresh_cd, 5);
        // Until the first list reply arrives, the next refresh time is 0 and the stop flag is
        // false. The first frame therefore sees no time left, invokes the callback once and stops
        // ticking.
        _initUpdateTask();
	}

    //---------属性-------
    public EWCGCustomMatchType matchType        { get { return _m_eMatchType; } }
    public Int32 curPage                        { get { return _m_iCurPage; } }
    public Int32 totalPage                      { get { return _m_iTotalPage; } }
    public Boolean hasSearchResult              { get { return _m_bHasSearchResult; } }


    public List<WCGGradesRefObj> joinGradeList  { get { return _m_lJoinGradeList; } }

	///////////////////////////////////////////////////////////////

	//获取某个战斗类型的默认战局id
	public CustomBattleInfo getDefaultConfig(EWCGCustomMatchType _matchType)
	{
		// Returns null for any match type other than the three registered in the constructor.
		CustomBattleInfo _value = null;
		if (_m_dDefaultMap.TryGetValue(_matchType, out _value))
		{
			return _value;
		}
		return null;
	}

    //是否可以使用刷新按钮
    public Boolean canUseRefreshButtom()
    {
        // This uses real time, which timeScale does not affect. While the stored time is 0, as
        // after reset or clear, the method always returns true.
        if (Time.realtimeSinceStartup >= _m_fDoneUseRefreshButtonCDTime) {
            return true;
        }
        return false;
    }
    //设置刷新按钮CD
    public void setRefreshCD()
    {
        // For example, a press at 100.4 s with a 3 s cooldown keeps the button locked until 103.4
        // s.
        _m_fDoneUseRefreshButtonCDTime = Time.realtimeSinceStartup + use_refresh_button_cd_cfg;
    }
    //重置请求房间列表CD
    public void resetReqRoomListCD()
    {
        // Setting the time to zero makes canUseRefreshButtom return true immediately.
        _m_fDoneUseRefreshButtonCDTime = 0;
    }

    //清除数据
    public void clear()
    {
        // The battle cache is emptied, so the next getCustomBattleList call rebuilds from
        // reference data. The page fields and the auto-refresh countdown are left as they are.
        _m_lRoomList.Clear();
        _m_dCustomBattleMap.Clear();
        _m_fDoneUseRefreshButtonCDTime = 0;
        resetSearch();
    }

    //设置下次刷新房间列表时间
    private void _setNextRefreshRoomListTime()
    {
        // The clock is truncated first. With a clock of 100.9 s and a 5 s cooldown, the next
        // refresh is at 105, so the real wait can be up to a second shorter than the cooldown.
        _m_lNextRefreshRoomListTime = auto_refresh_room_list_cd + (Int64)Time.realtimeSinceStartup;
        _m_lLeftTime = auto_refresh_room_list_cd;
        _m_bIsStopTickNextRefresh = false;
    }

    private void _initUpdateTask()
    {
        // Any existing task is discarded first, so calling this again does not leave two tasks
        // running _onUpdate.
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_onUpdate);
    }

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }

    private void _onUpdate()
    {
        // The flag is set once the callback has fired, and only _setNextRefreshRoomListTime clears
        // it, so the callback runs at most once per list reply.
        if (_m_bIsStopTickNextRefresh) {
            return;
        }
        // For example, with a next time of 105 and a clock of 103.7 s, this gives 105 − 103 = 2.
        _m_lLeftTime = _m_lNextRefreshRoomListTime - (Int64)Time.realtimeSinceStartup;
        if (_m_lLeftTime <= 0) {
            // The flag is set before the callback runs, so a callback that takes time or sends a
            // request does not fire again on the next frame.
            _m_bIsStopTickNextRefresh = true;
            if (onAutoReqRefreshRoomList != null) {
                onAutoReqRefreshRoomList();
            }
            return;
        }
    }

    //重置搜索结果
    public void resetSearch()
    {
        _m_lSearchRoomList.Clear();
        _m_bHasSearchResult = false;
    }


    //获取当前grade的上一个grade
    public WCGGradesRefObj getLastGrade(WCGGradesRefObj _gradeRef)
    {
        // Grades are found with IndexOf, so a grade object not in the join list, or a null one,
        // gives null.
        if (_m_lJoinGradeList == null || _gradeRef == null) {
            return null;
        }
        Int32 _index = _m_lJoinGradeList.IndexOf(_gradeRef);
        if( 0 > _index ) {
            return null;
        }
        // Stepping back from the first grade wraps to the last: with 4 grades, index 0 becomes 4
        // and then 3.
        if (_index == 0) {
            _index= _m_lJoinGradeList.Count;
        }
        _index--;
        return _m_lJoinGradeList[_index];
    }
    //获取当前grade的下一个grade
    public WCGGradesRefObj getNextGrade(WCGGradesRefObj _gradeRef)
    {
        if (_m_lJoinGradeList == null || _gradeRef == null) {
            return null;
        }
        Int32 _index = _m_lJoinGradeList.IndexOf(_gradeRef);
        if (0 > _index) {
            return null;
        }
        // Stepping forward from the last grade wraps to the first: with 4 grades, index 3 becomes
        // 4 and then 0.
        _index ++;
        if( _index == _m_lJoinGradeList.Count ) {
            _index = 0;
        }
        return _m_lJoinGradeList[_index];
    }

    //通过副本id，比赛模式获取战局信息
    public CustomBattleInfo getCustomBattleInfo(EWCGCustomMatchType _matchType, Int64 _dungeonId)
    {
        // This builds and caches the type's list on first use. It then scans the list in order,
        // returns the first battle whose dungeon id matches and returns null if none match.
        List<CustomBattleInfo> _battleList = WCGSingleton<WCGCustomBattleRoomMgr>.instance.getCustomBattleList(_matchType);
        CustomBattleInfo _battleInfo = null;
        for(int i = 0; i < _battleList.Count; i++)
        {
            _battleInfo =  _battleList[i];
            if (_battleInfo.dungeonId == _dungeonId) {
                return _battleInfo;
            }
        }
        return null;
    }


    //通过房间id获取房间信息
    public WCGCustomBattleRoomInfo getCustomBattleRoomInfo(Int64 _roomId)
    {
        // Only the current page of rooms is searched; rooms held only in the search results are
        // not found.
        for(int i =0; i < _m_lRoomList.Count; i++)
        {
            if (_m_lRoomList[i].roomId == _roomId) {
                return _m_lRoomList[i];
            }
        }
        return null;
    }


    //收到：反馈自定义战局大厅房间列表
    public void onRetCustomRoomList( ZALSALIO_008_018_RetCustomRoomList _msg )
    {
        _m_eMatchType   = (EWCGCustomMatchType)_msg.getType();
        _m_iCurPage     = _msg.getCurPage();
        _m_iTotalPage   = _msg.getTotalPage();

        // The page is replaced rather than merged, and null items in the reply are skipped.
        _m_lRoomList.Clear();
        Common_CustomRoomListItem _roomItem = null;
        for (int i = 0; i < _msg.getRooms().Count; i++)
        {
            _roomItem = _msg.getRooms()[i];
            if (_roomItem == null) {
                continue;
            }
            _m_lRoomList.Add(new WCGCustomBattleRoomInfo(_roomItem));
        }
		//排序
        _m_lRoomList.Sort();

        // Listeners receive this same list instance, which the next list reply clears and refills.
        WinMsg.SendMsg(WinMsgType.ON_RET_CUSTOM_BATTLE_ROOM_LIST, new object[]{_m_lRoomList});

        // Each list reply rearms the countdown, restarting the auto-refresh cycle.
        _setNextRefreshRoomListTime();
    }

    public void onRetSearchCustomRoom(List<Common_CustomRoomListItem> _rooms)
    {
        // A null list leaves the previous search results and the flag unchanged.
        if (_rooms == null) {
            return;
        }
        _m_lSearchRoomList.Clear();
        Common_CustomRoomListItem _roomItem = null;
        for (int i = 0; i < _rooms.Count; i++)
        {
            _roomItem = _rooms[i];
            if (_roomItem == null)
            {
                continue;
            }
            _m_lSearchRoomList.Add(new WCGCustomBattleRoomInfo(_roomItem));
        }

        _m_bHasSearchResult = true;
        //排序
        _m_lSearchRoomList.Sort();
        // As with the room list, the broadcast passes the stored list itself, not a copy.
        WinMsg.SendMsg(WinMsgType.ON_RET_SEARCH_CUSTOM_BATTLE_ROOM, new object[] { _m_lSearchRoomList });
    }


    //==========================================
    //以下是：自定义战局大厅仓库
    //==========================================
    //根据比赛战斗方式获取战局列表的引用
    public List<CustomBattleInfo> getCustomBattleList(EWCGCustomMatchType _matchType)
    {
        if (_m_dCustomBattleMap == null) {
            _m_dCustomBattleMap = new Dictionary<EWCGCustomMatchType, List<CustomBattleInfo>>(new EWCGCustomMatchTypeComparer());
        }
        List<CustomBattleInfo> _customBattleInfoList = null;
        // A cached list is returned by reference, so a caller that changes it changes the cache.
        if (_m_dCustomBattleMap.TryGetValue(_matchType, out _customBattleInfoList))
        {
            return _customBattleInfoList;
        }

        _customBattleInfoList = new List<CustomBattleInfo>();
        WCGCustomBattleRefObj _customBattleRefObj = null;
        for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.customBattleList.Count; i++)
        {
            _customBattleRefObj = WCGSingleton<WCGRefCoreMgr>.instance.customBattleList[i];
            // Null entries are skipped, as are entries of other match types; each kept entry is
            // wrapped in a new CustomBattleInfo.
            if (_customBattleRefObj == null || _customBattleRefObj.match_type != _matchType)
            {
                continue;
            }
            _customBattleInfoList.Add(new CustomBattleInfo(_customBattleRefObj));
        }
        if (!_m_dCustomBattleMap.ContainsKey(_matchType))
        {
            // An empty list is cached too, so reference data is scanned once per match type until
            // clear.
            _m_dCustomBattleMap.Add(_matchType, _customBattleInfoList);
        }
        return _customBattleInfoList;
    }


    //==========================================
    //以下是：客户端向GC发消息
    //==========================================
    //请求：拉取自定义战局房间列表
    public void reqCustomRoomList(EWCGCustomMatchType _matchType, Int32 _page)
    {
        // This only sends the request; the reply is applied through onRetCustomRoomList.
        WCGGSClientListener.sendMsgByLog(
                WCGGSWriter_008_CustomGameOp.make_008_018_ReqCustomRoomList(_matchType, _page)
            );
    }

    //请求：创建房间
    public void reqConfigCustomRoom(
        Int64 _dungeonId,
        Int32 _minGrade,
        String _password,
        Boolean _isCanOb,
        Boolean _isEquite
        )
    {
        // The room settings go straight into the message; nothing here checks the grade or
        // password or stores them.
        WCGGSClientListener.sendMsgByLog(
            WCGGSWriter_008_CustomGameOp.make_008_019_ReqConfigCustomRoom(
                _dungeonId,
                _minGrade,
                _password,
                _isCanOb,
                _isEquite
            )
        );
    }

    //请求：根据id查找自定义战局大厅的房间
    public void reqSearchCustomRoom( Int64 _roomId )
    {
        // This only sends the request; results are stored when onRetSearchCustomRoom is given the
        // found rooms.
        WCGGSClientListener.sendMsgByLog(
           WCGGSWriter_008_CustomGameOp.make_008_020_ReqSearchCustomRoom(_roomId)
        );
    }

    //请求：对战大厅快速进入
    public void reqReqQuickJoinCustomRoom()
    {
        WCGGSClientListener.sendMsgByLog(
           WCGGSWriter_008_CustomGameOp.make_008_021_ReqQuickJoinCustomRoom()
        );
    }

    //请求：自定义大厅进入房间
    public void reqJoinCustomRoom( Int64 _roomId, String _password, Boolean _hasInputPasswrod)
    {
        // The password and the flag saying whether one was typed are sent together, as given.
        WCGGSClientListener.sendMsgByLog(
             WCGGSWriter_008_CustomGameOp.make_008_022_ReqJoinCustomRoom( _roomId, _password, _hasInputPasswrod)
         );
    }

} // end of class

//战局信息
public class CustomBattleInfo
{
	private Int64 _m_lId;
	private EWCGCustomMatchType _m_eMatchType;
	private WCGCustomBattleRefObj _m_cbrCustomBattleRef;
	private WCGDungeonRefObj _m_drDungeonRef;
    private WCGMapRefObj _m_drMapRef;
    
    // icon暂时用来描绘地图形状,换成了texture
    private WCGGTextureIndex _m_icon;
    
    private String _m_sName;
    private String _m_sDesc;
    private Int64 _m_lDungeonId;
	private Int32 _m_iNeedPlayerLevel;

	/// <summary>
	/// With a null reference, every field keeps its default. The id is 0 and the name is null, and
	/// needPlayerLevel is 0, so isUnlock reads true.
	/// </summary>
	public CustomBattleInfo(WCGCustomBattleRefObj _customBattleRef)
	{
		_m_cbrCustomBattleRef = _customBattleRef;
		if (_m_cbrCustomBattleRef != null)
		{
            _m_lId = _m_cbrCustomBattleRef.Id;
            _m_eMatchType = _m_cbrCustomBattleRef.match_type;
            // Name and description are stored already translated through WCGTextTranslate at
            // construction.
            _m_sName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_cbrCustomBattleRef.name);
            _m_sDesc = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_cbrCustomBattleRef.desc);
            _m_lDungeonId = _m_cbrCustomBattleRef.dungeonId;
            _m_drDungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_m_lDungeonId);
            if (_m_drDungeonRef != null) {
                _m_drMapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_m_drDungeonRef.mapId);
                    // The unlock level is read whenever the dungeon resolves, even when the map
                    // lookup fails, and is cast to Int32.
                    _m_iNeedPlayerLevel = (Int32)_m_drDungeonRef.dungeon_unlock_level;
                if (_m_drMapRef != null) {
                    _m_icon = _m_drMapRef.tex_sandtable;
                }
            }
		}
	}

    public Int64 id { get { return _m_lId; } }
    public EWCGCustomMatchType matchType { get { return _m_eMatchType; } }
    public WCGGTextureIndex icon { get { return _m_icon; } }
    public String name { get { return _m_sName; } }
    public String desc { get { return _m_sDesc; } }
    public Int64 dungeonId { get { return _m_lDungeonId; } }
    public Int32 needPlayerLevel { get { return _m_iNeedPlayerLevel; } }
    public Boolean isUnlock
    {
        get {
            // This is recomputed on every read against the player's current level: a need of 10 at
            // level 9 gives false.
            return WCGSingleton<WCGPlayerMgr>.instance.playerInfo[EWCGPlayerParam.LEVEL] >= _m_iNeedPlayerLevel;
        }
    }
} //End of class struct



public class WCGCustomBattleSlotInfo
{
    private int         _m_iSlotId;     //槽位编号
    private bool        _m_bIsOB;       //是否观战位
    private int         _m_iCampId;     //玩家队伍
    private int         _m_iGroupId;    //玩家小组
    private bool        _m_bHasPlayer;  //是否有玩家
    private WCGTeamMemberInfo _m_wTeamMemberInfo;
        
    public WCGCustomBattleSlotInfo(ZALSALIO_CustomRoomSlot _customSlot)
    {
        _m_iSlotId          = _customSlot.getSlotId();
        _m_bIsOB            = _customSlot.getIsOB();
        _m_iCampId          = _customSlot.getCampId();
        _m_iGroupId         = _customSlot.getGroupId();
        _m_bHasPlayer       = _customSlot.getHasPlayer();
        
        // A WCGTeamMemberInfo is always built from the slot's player data, even when the slot
        // reports no player.
        _m_wTeamMemberInfo  = new WCGTeamMemberInfo(_customSlot.getPlayer());
    }

    public int SlotId { get { return _m_iSlotId; } }

    public bool IsOB { get { return _m_bIsOB; } }

    public int CampId { get { return _m_iCampId; } }

    public int GroupId { get { return _m_iGroupId; } }

    public bool IsHasPlayer { get { return _m_bHasPlayer; } }

    public WCGTeamMemberInfo TeamMemberInfo { get { return _m_wTeamMemberInfo; } }

    public void refreshTeamMemberInfo(ZALSALIO_CustomRoomSlot _customSlot)
    {
        // A null slot clears only the player fields; the slot id, observer flag, camp and group
        // are kept.
        if (_customSlot == null) {
            _m_bHasPlayer = false;
            _m_wTeamMemberInfo = null;
            return;
        }

        _m_iSlotId = _customSlot.getSlotId();
        _m_bIsOB = _customSlot.getIsOB();
        _m_iCampId = _customSlot.getCampId();
        _m_iGroupId = _customSlot.getGroupId();
        _m_bHasPlayer = _customSlot.getHasPlayer();
        _m_wTeamMemberInfo = new WCGTeamMemberInfo(_customSlot.getPlayer());
    }
    /// <summary>
    /// This sets the player state directly without reading a server slot; the other slot fields are
    /// unchanged.
    /// </summary>
    public void refreshTeamMemberInfo(Boolean _isHasPlayer, WCGTeamMemberInfo _teamMemberInfo)
    {
        _m_bHasPlayer = _isHasPlayer;
        _m_wTeamMemberInfo = _teamMemberInfo;
    }
} //End of class
