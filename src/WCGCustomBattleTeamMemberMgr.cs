/*
 * Keeps the client-side model of one custom battle room in a singleton: room settings, the
 * fighting camps with their slots, a separate audience camp of observer slots, the host UID and
 * the local player's own slot. refreshCustomBattleRoomInfo and refreshRoomGroups rebuild the camps
 * from a full list of room slots. Incremental updates (join, leave, swap, ready, voice, lineup,
 * host, online, robot settings, lineup editing) find an existing slot by slot ID or UID and change
 * it in place. The combined lookups search the fighting camps first and fall back to the audience
 * camp, and most changes then raise a matching Action so listeners can redraw. A list of UIDs
 * already sent an invitation is kept alongside and gated by isTeamFull.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;

public class WCGCustomBattleTeamMemberMgr : WCGSingleton<WCGCustomBattleTeamMemberMgr>
{
    #region event
    public Action onCustomRoomInfoChg;      //自定义房间信息改变
    public Action onMemberLeaveRoom;        //成员离开房间
    public Action onMemberAddRoom;          //成员加入房间
    public Action onAudienceAddRoom;          //成员加入
    public Action onAudienceLeaveRoom;      //成员离开
    public Action onMemberLineupChg;        //成员阵容改变
    /// <summary>
    /// Receives the TeamMemberInfo of the slot whose ready flag changed; raised only when the UID
    /// was found in a camp or in the audience.
    /// </summary>
    public Action<WCGTeamMemberInfo> onMemberReadyStateChg;//成员状态改变
    public Action onMemberLeaderStateChg;   //队长状态改变
    /// <summary>
    /// Raised by roomDisbanded after all room state is cleared, which also happens when the local
    /// player's own camp slot is removed.
    /// </summary>
    public Action onRoomDisbanded;           //房间解散
    public Action onExchangeSlot;            //交换位置
    public Action<WCGCustomBattleSlotInfo> onChangeRobotSetting; //修改AIslot设置
    public Action onTeamMembetOnlineStateChg;//队员在线状态变化
    /// <summary>
    /// Receives the absolute end time from startBattleCountdownTime, in whole seconds on the
    /// Time.realtimeSinceStartup clock, not the remaining duration.
    /// </summary>
    public Action<long> onStartBattleCountdownTimeChg; //战斗倒计时状态发生变化
    /// <summary>
    /// Receives the result of getTeamMemberLineupInfoList; raised after changes to another player
    /// in the local player's camp, or after a swap between slots of different camps.
    /// </summary>
    public Action<List<WCGTeamMemberInfo>> onTeamMemberLineupInfoChg;// 队友阵容信息变化
    public Action<WCGTeamMemberInfo> onMemberVoiceStateChg;//成员语音状态改变
    /// <summary>
    /// Raised only for UIDs found in an occupied slot with member info, after that member's editing
    /// flag is updated.
    /// </summary>
    public Action<long,bool> onOtherEditingLineUp;// 别的玩家正在编辑阵容：UID，true=进入编辑，false=编辑结束
    #endregion

    #region property
    /// <summary>
    /// UID of the room leader; taken from the slot flagged IsTeamLeader during a rebuild and moved
    /// by refreshTeamMemberHostState.
    /// </summary>
    private long _m_lHostID;//房主
    private int _m_iCampAmount;//阵营数量
    private int _m_iTeamAmount;//小组数量
    private long _m_lDungeonId;//副本ID
    private long _m_lTeamConfigID;//战队配置表ID
    private long _m_lRoomId; //房间ID
    /// <summary>
    /// Raw grade id as received; _m_grMinGradeRef holds the grade row looked up from it.
    /// </summary>
    private int _m_iMinGrade;//最低段位要求
    private string _m_sPassword;//房间密码
    private EWCGCustomMatchType _m_eMatchType;//比赛类型
    private bool _m_bIsCanOb;//是否允许围观
    private bool _m_bIsEquite;//是否是公平对战
    private int _m_iPlayerAmount;//玩家数量
    /// <summary>
    /// A capacity read from the general config value custom_battle_max_audience_num, not a count of
    /// current observers; isTeamFull compares getAudienceNum against it.
    /// </summary>
    private int _m_iAudienceAmount;//旁观玩家数量
    /// <summary>
    /// Absolute deadline in seconds on the realtimeSinceStartup clock, set by
    /// startBattleCountdownTime; 0 after clearAll.
    /// </summary>
    private long _m_lStartBattleCountdownTime;//倒计时
    /// <summary>
    /// The slot object held by the local player, either in a fighting camp or in the audience camp.
    /// It is the same object stored in _m_lCampList or _m_dAudienceCamp, so changing that slot also
    /// changes what SelfSlotInfo shows. Null when the local player has no slot.
    /// </summary>
    private WCGCustomBattleSlotInfo _m_wSelfSlotInfo;
    /// <summary>
    /// Fighting camps only; observer slots are placed in _m_dAudienceCamp instead.
    /// </summary>
    private List<LANRARIACustomBattleCampInfo> _m_lCampList;//阵营数组
    /// <summary>
    /// Observer slots collected into one camp that carries the first observer slot's CampId; null
    /// when the last snapshot had no observer slots.
    /// </summary>
    private LANRARIACustomBattleCampInfo _m_dAudienceCamp;//旁观组
    /// <summary>
    /// UIDs already sent an invite; addSendInviteMsgUID keeps them unique and clearAll empties the
    /// list.
    /// </summary>
    private List<long> _m_lSendInviteMsgUIDList;//已发送过邀请卡组
    
    private WCGGradesRefObj _m_grMinGradeRef;//最小段位
    private WCGGTextureIndex _m_texMapIcon;//地图图标
    private string _m_sDungeonName;
    private bool _m_bIsDummyRoom;//是否是临时副本
    private WCGDungeonRefObj _m_dDungeonRefObj;//副本ref
    /// <summary>
    /// Both lists are created up front so lookups and clearAll can iterate them before any snapshot
    /// arrives.
    /// </summary>
    public WCGCustomBattleTeamMemberMgr()
    {
        _m_lSendInviteMsgUIDList = new List<long>();
        _m_lCampList = new List<LANRARIACustomBattleCampInfo>();
    }

    public long HostID
    {
        get { return _m_lHostID; }
    }

    public int campAmount
    {
        get { return _m_iCampAmount; }
    }

    public int TeamAmount
    {
        get { return _m_iTeamAmount; }
    }

    public int PlayerAmount
    {
        get { return _m_iPlayerAmount; }
    }

    public int AudienceAmount
    {
        get { return _m_iAudienceAmount; }
    }

    public long DungeonId
    {
        get { return _m_lDungeonId; }
    }

    public long TeamConfigId
    {
        get { return _m_lTeamConfigID; }
    }

    public string DungeonName
    {
        get { return _m_sDungeonName; }
    }

    public long RoomId
    {
        get { return _m_lRoomId; }
    }

    public WCGGradesRefObj minGrade
    {
        get { return _m_grMinGradeRef; }
    }

    public string passwrod
    {
        get { return _m_sPassword; }
    }

    public EWCGCustomMatchType matchType
    {
        get { return _m_eMatchType; }
    }

    public bool isCanOB
    {
        get { return _m_bIsCanOb; }
    }

    public bool isEquite
    {
        get { return _m_bIsEquite; }
    }

    public long StartCountdownTiem
    {
        get { return _m_lStartBattleCountdownTime; }
    }

    public List<LANRARIACustomBattleCampInfo> campList
    {
        get { return _m_lCampList; }
    }

    public WCGCustomBattleSlotInfo SelfSlotInfo
    {
        get { return _m_wSelfSlotInfo; }
    }

    /// <summary>
    /// Compares camp IDs rather than slot IDs, so it is true when the self slot carries the
    /// audience camp's ID; false whenever either the self slot or the audience camp is missing.
    /// </summary>
    public bool IsSelfAudience
    {
        get
        {
            if (_m_wSelfSlotInfo == null || _m_dAudienceCamp == null) return false;
            return _m_wSelfSlotInfo.CampId == _m_dAudienceCamp.campId;
        }
    }
    /// <summary>
    /// 旁观队列
    /// </summary>
    public LANRARIACustomBattleCampInfo AudienceGroup
    {
        get { return _m_dAudienceCamp; }
    }

    /// <summary>
    /// 是否是旁观(这里要排除OB跳转的优化，逻辑在ISSelfAdudience处理)
    /// </summary>
    public bool IsAudience
    {
        // Looks the self slot ID up among the audience slots, so it depends on slot membership
        // rather than on the camp ID that IsSelfAudience compares.
        get { return _m_wSelfSlotInfo == null ? false : getAudienceInfoBySlotID(_m_wSelfSlotInfo.SlotId) != null; }
    }

    public WCGGTextureIndex mapIcon
    {
        get { return _m_texMapIcon; }
    }

    public bool IsDummyRoom
    {
        get { return _m_bIsDummyRoom; }
    }

    public WCGDungeonRefObj dungeonRefObj
    {
        get { return _m_dDungeonRefObj; }
    }

    #endregion

    #region function
    /// <summary>
    /// 判断玩家自己的所属阵营队伍中是否存在指定UID
    /// </summary>
    /// <param name="_uid"></param>
    /// <returns></returns>
    public bool checkSelfCampSlot(long _uid)
    {
        // Without a self member there is no camp to compare against, so no UID counts as a camp
        // mate.
        if (_m_wSelfSlotInfo == null || _m_wSelfSlotInfo.TeamMemberInfo == null)
        {
            return false;
        }
        // An observer self counts as sharing a camp with any UID, so this returns true before _uid
        // is even checked.
        if (_m_dAudienceCamp != null && _m_dAudienceCamp.checkCampPlayer(_m_wSelfSlotInfo.TeamMemberInfo.UID))
        {
            return true;
        }
        // Finds the camp that holds the local player, then answers whether _uid is in that same
        // camp; for example self in camp 1 and _uid in camp 2 gives false, and a camp list that
        // never contains self also gives false.
        foreach (LANRARIACustomBattleCampInfo campInfo in _m_lCampList)
        {
            if (campInfo == null) continue;
            if (campInfo.checkCampPlayer(_m_wSelfSlotInfo.TeamMemberInfo.UID))
            {
                return campInfo.checkCampPlayer(_uid);
            }
        }
        return false;
    }

    /// <summary>
    /// 判断玩家的SlotID是否在旁观队列中
    /// </summary>
    /// <param name="_slotID"></param>
    /// <returns></returns>
    public bool judegeAudienceWithSlotID(int _slotID)
    {
        if (_m_dAudienceCamp == null || _m_dAudienceCamp.SlotList == null) return false;
        // Linear scan that skips null entries; gives the same answer as
        // getAudienceInfoBySlotID(_slotID) != null, and also returns false when the slot list is
        // null.
        for (int i = 0; i < _m_dAudienceCamp.SlotList.Count; i++)
        {
            if (_m_dAudienceCamp.SlotList[i] == null) continue;
            if (_m_dAudienceCamp.SlotList[i].SlotId == _slotID)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 旁观队列里的人数
    /// </summary>
    /// <returns></returns>
    public int AudiencerNum()
    {
        int num = 0;
        if (_m_dAudienceCamp == null || _m_dAudienceCamp.SlotList == null) return num;
        // Counts only occupied observer slots; empty observer slots are skipped, so the result can
        // be lower than the number of audience slots.
        foreach (WCGCustomBattleSlotInfo slotInfo in _m_dAudienceCamp.SlotList)
        {
            if (slotInfo == null)
            {
                continue;
            }
            if (slotInfo.IsHasPlayer)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void clearAll()
    {
        // Resets the manager to its no-room state; the full rebuild and roomDisbanded both run
        // this first.
        if (_m_lSendInviteMsgUIDList != null)
        {
            _m_lSendInviteMsgUIDList.Clear();
        }
        if (_m_lCampList != null)
        {
            _m_lCampList.Clear();
        }
        // Zero is the no-room value for every id and count here. _setDungeonId compares against
        // it, so after a clear a dungeon id of 0 loads nothing and leaves the dungeon row null.
        _m_lHostID = 0;
        _m_iCampAmount = 0;
        _m_iTeamAmount = 0;
        _m_lDungeonId = 0;
        _m_lTeamConfigID = 0;
        _m_lRoomId = 0;
        _m_iMinGrade = 0;
        _m_sPassword = string.Empty;
        _m_grMinGradeRef = null;
        _m_iPlayerAmount = 0;
        _m_iAudienceAmount = 0;
        _m_lStartBattleCountdownTime = 0;
        _m_wSelfSlotInfo = null;
        _m_dAudienceCamp = null;

        // The observe and fair-battle flags, the dummy-room flag, the map icon and the dungeon
        // name are not reset here and keep their last values until overwritten.
        _m_eMatchType = EWCGCustomMatchType.NONE;
        _m_dDungeonRefObj = null;
    }

    /// <summary>
    /// 设置是否临时副本
    /// </summary>
    /// <param name="_isDummyRoom"></param>
    public void setIsDummyRoom(bool _isDummyRoom)
    {
        if (_m_bIsDummyRoom == _isDummyRoom) return;
        _m_bIsDummyRoom = _isDummyRoom;
    }

    /// <summary>
    /// 设置副本ID
    /// </summary>
    /// <param name="_dungeonId"></param>
    private void _setDungeonId(long _dungeonId)
    {
        // Because of this early return, the team config id, map icon and name are refreshed only
        // when the id changes; two settings updates with the same dungeon do one table lookup.
        if (_m_lDungeonId == _dungeonId) return;
        _m_lDungeonId = _dungeonId;
        // When the dungeon row is missing, _m_dDungeonRefObj becomes null while the team config
        // id, icon and name keep their previous values.
        _m_dDungeonRefObj = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_m_lDungeonId);
        if (_m_dDungeonRefObj != null)
        {
            _m_lTeamConfigID = _m_dDungeonRefObj.team_config_id;
            // The map icon is read from the map row named by the dungeon's mapId; if that row is
            // missing the old icon stays.
            WCGMapRefObj wMapRefObj = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_m_dDungeonRefObj.mapId);
            if (wMapRefObj != null)
            {
                _m_texMapIcon = wMapRefObj.tex_sandtable;
            }
            // The display name is translated from the dungeon's name key, not stored raw.
            _m_sDungeonName = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_dDungeonRefObj.dungeon_name);
        }
    }

    /// <summary>
    /// 刷新房间信息
    /// </summary>
    /// <param name="_roomId"></param>
    /// <param name="_dungeonId"></param>
    /// <param name="_password"></param>
    /// <param name="_minGrade"></param>
    /// <param name="_matchType"></param>
    /// <param name="_isCanOb"></param>
    /// <param name="_isEquite"></param>
    /// <param name="_groups"></param>
    public void refreshCustomBattleRoomInfo(long _roomId, long _dungeonId, string _password, int _minGrade, int _matchType, bool _isCanOb,bool _isEquite, List<ZALSALIO_CustomRoomSlot> _groups)
    {
        // Clears first so the rebuild never merges with the previous room; a null _groups
        // therefore leaves the manager fully cleared and raises no event.
        clearAll();
        if (_groups == null) return;
        _m_lRoomId = _roomId;
        _setDungeonId(_dungeonId);
        // Null and empty passwords are both stored as string.Empty.
        _m_sPassword = string.IsNullOrEmpty(_password) ? string.Empty : _password;
        _m_iMinGrade = _minGrade;
        // A plain cast with no range check, so an int with no matching enum member is stored
        // unchanged.
        _m_eMatchType = (EWCGCustomMatchType)_matchType;
        _m_bIsCanOb = _isCanOb;
        _m_bIsEquite = _isEquite;
        _m_grMinGradeRef = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_minGrade);
        // Groups non-observer slots by CampId; for example slots with camp ids 1, 1, 2, 2 produce
        // two camps of two slots each.
        Dictionary<int, LANRARIACustomBattleCampInfo> campDic = new Dictionary<int, LANRARIACustomBattleCampInfo>();
        ZALSALIO_CustomRoomSlot CustomRoomSlot = null;
        WCGCustomBattleSlotInfo slotInfo = null;
        for (int i = 0; i < _groups.Count; i++)
        {
            CustomRoomSlot = _groups[i];
            if (CustomRoomSlot == null) continue;
            // Every non-null incoming slot becomes a new slot object, so slot references taken
            // from the previous room no longer belong to the model.
            slotInfo = new WCGCustomBattleSlotInfo(CustomRoomSlot);
            if (slotInfo.IsHasPlayer)
            {
                // If several slots carry the leader flag, the last one in the list wins.
                if (slotInfo.TeamMemberInfo.IsTeamLeader)
                {
                    _m_lHostID = slotInfo.TeamMemberInfo.UID;
                }
                // The local player's slot is found by UID, whether it is a fighting slot or an
                // observer slot.
                if (slotInfo.TeamMemberInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
                {
                    _m_wSelfSlotInfo = slotInfo;
                }
            }

            if (slotInfo.IsOB)
            {
                // The first observer slot fixes the audience camp's id; later observer slots join
                // it whatever their own CampId is.
                if (_m_dAudienceCamp == null)
                {
                    _m_dAudienceCamp = new LANRARIACustomBattleCampInfo(slotInfo.CampId);
                }
                _m_dAudienceCamp.addSlotInfo(slotInfo);
            }
            else
            {
                if (!campDic.ContainsKey(slotInfo.CampId))
                {
                    campDic[slotInfo.CampId] = new LANRARIACustomBattleCampInfo(slotInfo.CampId);
                }
                campDic[slotInfo.CampId].addSlotInfo(slotInfo);
            }
        }
        // Camp order follows the dictionary's enumeration, not the order of _groups.
        _m_lCampList = new List<LANRARIACustomBattleCampInfo>(campDic.Values);
        if (_m_lCampList.Count > 0 && _m_lCampList[0] != null)
        {
            // Team size is read from the first camp only and used for every camp.
            _m_iTeamAmount = _m_lCampList[0].teamAmount;
        }
        _m_iCampAmount = _m_lCampList.Count;
        _m_iAudienceAmount = WCGSingleton<WCGRefCoreMgr>.instance.general.custom_battle_max_audience_num;
        // For example, 2 camps with teamAmount 4 give PlayerAmount 8, which isTeamFull compares
        // with getTemMemberNum.
        _m_iPlayerAmount = _m_iCampAmount * _m_iTeamAmount;

        if (onCustomRoomInfoChg != null)
        {
            onCustomRoomInfoChg.Invoke();
        }
        // When observing is allowed and the ready scene is already entered, the audience scene is
        // shown as well.
        if (_isCanOb && _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleReady>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCustomBattleAudience>.instance.showScene();
        }
    }
    
    /// <summary>
    /// 修改房间设置
    /// </summary>
    /// <param name="_rooId"></param>
    /// <param name="_minGrade"></param>
    /// <param name="_password"></param>
    /// <param name="_dungeonId"></param>
    public void refreshRoomSettingInfo(long _rooId, int _minGrade, string _password, long _dungeonId,bool _isCanOb,bool _isEquite)
    {
        // Applies settings only; camps, slots, host and self are left untouched. Unlike the full
        // refresh, a null password is stored as null here.
        _m_lRoomId = _rooId;
        _m_iMinGrade = _minGrade;
        _m_grMinGradeRef = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_m_iMinGrade);
        _m_sPassword = _password;
        // Dungeon-dependent fields change only if the id differs; see _setDungeonId.
        _setDungeonId(_dungeonId);
        _m_bIsCanOb = _isCanOb;
        _m_bIsEquite = _isEquite;
        if (onCustomRoomInfoChg != null)
        {
            onCustomRoomInfoChg.Invoke();
        }
    }

    /// <summary>
    /// 重新刷新队友列表
    /// </summary>
    /// <param name="_groups"></param>
    public void refreshRoomGroups(List<ZALSALIO_CustomRoomSlot> _groups)
    {
        // Unlike the full refresh, this keeps the old self slot. The audience camp is rebuilt
        // from the observer slots in the list. Host and self are only overwritten when a
        // matching slot is found, never cleared.
        if (_groups == null) return;
        // Dropping the audience camp first means a list with no observer slots leaves
        // AudienceGroup null.
        _m_dAudienceCamp = null;
        Dictionary<int, LANRARIACustomBattleCampInfo> campDic = new Dictionary<int, LANRARIACustomBattleCampInfo>();
        
        ZALSALIO_CustomRoomSlot CustomRoomSlot = null;
        WCGCustomBattleSlotInfo slotInfo = null;
        for (int i = 0; i < _groups.Count; i++)
        {
            CustomRoomSlot = _groups[i];
            if (CustomRoomSlot == null) continue;
            slotInfo = new WCGCustomBattleSlotInfo(CustomRoomSlot);
            if (slotInfo.IsHasPlayer)
            {
                if (slotInfo.TeamMemberInfo.IsTeamLeader)
                {
                    _m_lHostID = slotInfo.TeamMemberInfo.UID;
                }
                if (slotInfo.TeamMemberInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
                {
                    _m_wSelfSlotInfo = slotInfo;
                }
            }

            if (slotInfo.IsOB)
            {
                if (_m_dAudienceCamp == null)
                {
                    _m_dAudienceCamp = new LANRARIACustomBattleCampInfo(slotInfo.CampId);
                }
                _m_dAudienceCamp.addSlotInfo(slotInfo);
            }
            else
            {
                if (!campDic.ContainsKey(slotInfo.CampId))
                {
                    campDic[slotInfo.CampId] = new LANRARIACustomBattleCampInfo(slotInfo.CampId);
                }
                campDic[slotInfo.CampId].addSlotInfo(slotInfo);
            }
        }
        // Replaces the list object, so a list taken earlier from campList no longer reflects the
        // room.
        _m_lCampList = new List<LANRARIACustomBattleCampInfo>(campDic.Values);
        // When no fighting slots arrive, TeamAmount keeps its previous value while CampAmount
        // becomes 0, so PlayerAmount becomes 0 as well.
        if (_m_lCampList.Count > 0 && _m_lCampList[0] != null)
        {
            _m_iTeamAmount = _m_lCampList[0].teamAmount;
        }
        _m_iCampAmount = _m_lCampList.Count;
        _m_iAudienceAmount = WCGSingleton<WCGRefCoreMgr>.instance.general.custom_battle_max_audience_num;
        _m_iPlayerAmount = _m_iCampAmount * _m_iTeamAmount;

        // Unlike the full refresh, the audience scene is not opened here.
        if (onCustomRoomInfoChg != null)
        {
            onCustomRoomInfoChg.Invoke();
        }
    }

    /// <summary>
    /// 根据SlotID删除成员
    /// </summary>
    /// <param name="_slotID"></param>
    public void removeMemberBySlotID(int _slotID)
    {
        // Drops the self reference first when the removed slot id is the local player's, whether
        // that slot is in a fighting camp or in the audience.
        if (_m_wSelfSlotInfo != null && _m_wSelfSlotInfo.SlotId == _slotID) //是否选手QUIT队伍，离开
        {
            _m_wSelfSlotInfo = null;
        }
        // Camp lookup only; observer slots are handled further down.
        WCGCustomBattleSlotInfo _slotInfo = _getSlotInfoBySlotID(_slotID);
        // When the slot's member is the local player, the whole room is cleared through
        // roomDisbanded. That also nulls _m_dAudienceCamp, so the audience branch below is
        // skipped.
        if (_slotInfo != null && _slotInfo.TeamMemberInfo != null && _slotInfo.TeamMemberInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)//自己被踢
        {
            roomDisbanded();// 房间解散
        }
        else if (_slotInfo != null)
        {
            // Passes null to the slot's refresh so its member data is reset while the slot object
            // itself stays in its camp.
            _slotInfo.refreshTeamMemberInfo(null);
            if (onMemberLeaveRoom != null)
            {
                onMemberLeaveRoom.Invoke();
            }
            // This test reads the slot's state after the reset above and needs the self slot to
            // still be set.
            if (onTeamMemberLineupInfoChg != null && _slotInfo != null && _slotInfo.IsHasPlayer && _slotInfo.TeamMemberInfo != null && _m_wSelfSlotInfo != null && _slotInfo.CampId == _m_wSelfSlotInfo.CampId)
            {
                onTeamMemberLineupInfoChg.Invoke(getTeamMemberLineupInfoList());
            }
        }

        // Runs even after a camp slot matched, so the same slot id found in both places is reset
        // in both.
        if (_m_dAudienceCamp != null)
        {
            _slotInfo = getAudienceInfoBySlotID(_slotID);
            if (_slotInfo != null)
            {
                _slotInfo.refreshTeamMemberInfo(null);
                if (onAudienceLeaveRoom != null)
                {
                    onAudienceLeaveRoom.Invoke();
                }
            }
        }
    }

    /// <summary>
    /// 获取对应的阵营
    /// </summary>
    /// <param name="_campId"></param>
    /// <returns></returns>
    public LANRARIACustomBattleCampInfo getCampInfo(int _campId)
    {
        LANRARIACustomBattleCampInfo wTempCampInfo = null;
        // Returns the first fighting camp with the matching id, or null; the audience camp is
        // never returned.
        for (int i = 0; i < _m_lCampList.Count; i++)
        {
            wTempCampInfo = _m_lCampList[i];
            if (wTempCampInfo == null) continue;
            if (wTempCampInfo.campId == _campId)
            {
                return wTempCampInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 添加自定义队伍里面的队员
    /// </summary>
    /// <param name="_slotInfo"></param>
    public void addMember(ZALSALIO_CustomRoomSlot _slotInfo)
    {
        if (_slotInfo == null) return;
        // Fighting camps are searched first; a slot id that matches there never reaches the
        // audience branch.
        WCGCustomBattleSlotInfo _cFindSlotInfo = _getSlotInfoBySlotID(_slotInfo.getSlotId());

        if (_cFindSlotInfo != null)
        {
            // The incoming data replaces the slot's member in place, so references to the slot
            // object stay valid.
            _cFindSlotInfo.refreshTeamMemberInfo(_slotInfo);
            if (onMemberAddRoom != null)
            {
                onMemberAddRoom.Invoke();
            }
            // Teammate lineups are resent only when the newcomer is another player in the local
            // player's camp; for example an opponent joining camp 2 while self is in camp 1 raises
            // onMemberAddRoom but not the lineup event.
            bool _isChange = (_cFindSlotInfo.IsHasPlayer && _cFindSlotInfo.TeamMemberInfo != null && _cFindSlotInfo.TeamMemberInfo.UID != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID && _m_wSelfSlotInfo != null && _cFindSlotInfo.CampId == _m_wSelfSlotInfo.CampId);
            if (onTeamMemberLineupInfoChg != null && _isChange)
            {
                onTeamMemberLineupInfoChg.Invoke(getTeamMemberLineupInfoList());
            }
            // Because of this return, the self-slot assignment below runs only for observer slots.
            return ;
        }
        if (_m_dAudienceCamp != null)
        {
            _cFindSlotInfo = getAudienceInfoBySlotID(_slotInfo.getSlotId());
            if (_cFindSlotInfo != null)
            {
                _cFindSlotInfo.refreshTeamMemberInfo(_slotInfo);
                if (onAudienceAddRoom != null)
                {
                    onAudienceAddRoom.Invoke();
                }
            }
        }
        // A slot id found nowhere leaves _cFindSlotInfo null, so nothing changes and no event is
        // raised.
        if (_cFindSlotInfo != null && _cFindSlotInfo.TeamMemberInfo != null && _cFindSlotInfo.TeamMemberInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
        {
            _m_wSelfSlotInfo = _cFindSlotInfo;

        }
    }
    
    /// <summary>
    /// 刷新队友阵容信息
    /// </summary>
    /// <param name="_uid"></param>
    /// <param name="_lineupInfo"></param>
    public void refreshTeamMemberLineUpInfo(long _uid, Common_Lineup _lineupInfo)
    {
        // The search covers fighting and observer slots by UID.
        WCGCustomBattleSlotInfo _cFindSlotInfo = getSlotInfoByAllUID(_uid);
        if (_cFindSlotInfo != null && _cFindSlotInfo.TeamMemberInfo != null)
        {
            _cFindSlotInfo.TeamMemberInfo.refreshLineUpInfo(_lineupInfo);
        }
        // For the local player the self reference is reassigned even when the lookup returned
        // null.
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID == _uid) //是否是本人
        {
            _m_wSelfSlotInfo = _cFindSlotInfo;

        }
        // onMemberLineupChg fires on every call, whether or not the UID was found.
        if (onMemberLineupChg != null)
        {
            onMemberLineupChg.Invoke();
        }
        bool _isChange2 = false;
        // Same rule as in addMember: only another player in the local player's camp triggers a
        // teammate lineup resend.
        if (_cFindSlotInfo != null && _cFindSlotInfo.IsHasPlayer && _cFindSlotInfo.TeamMemberInfo != null && _cFindSlotInfo.TeamMemberInfo.UID != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID && _m_wSelfSlotInfo != null && _cFindSlotInfo.CampId == _m_wSelfSlotInfo.CampId)
        {
           _isChange2 = true;
        }
        if (onTeamMemberLineupInfoChg != null && _isChange2)
        {
            onTeamMemberLineupInfoChg.Invoke(getTeamMemberLineupInfoList());
        }
    }

    /// <summary>
    /// 刷新队友准备状态
    /// </summary>
    /// <param name="_uid"></param>
    /// <param name="_isReady"></param>
    public void refreshTeamMembeReadyState(long _uid, bool _isReady)
    {
        WCGCustomBattleSlotInfo _cFindSlotInfo = getSlotInfoByAllUID(_uid);
        // Unknown UIDs return quietly with no event.
        if (_cFindSlotInfo == null) return;
        if (_cFindSlotInfo != null && _cFindSlotInfo.TeamMemberInfo != null)
        {
            _cFindSlotInfo.TeamMemberInfo.refreshReadyState(_isReady);
        }
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID == _uid) //是否是本人
        { 
            _m_wSelfSlotInfo = _cFindSlotInfo;
        }
        if (onMemberReadyStateChg != null)
        {
            // Listeners receive the member object, which is null when the found slot has no member
            // info.
            onMemberReadyStateChg.Invoke(_cFindSlotInfo.TeamMemberInfo);
        }
    }

    /// <summary>
    /// 刷新队友语音状态
    /// </summary>
    /// <param name="_uid"></param>
    /// <param name="_voiceSetting"></param>
    public void refreshTeamMembeVoiceChg(long _uid,Common_VoiceSetting _voiceSetting)
    {
        WCGCustomBattleSlotInfo _cFindSlotInfo = getSlotInfoByAllUID(_uid);
        // Unknown UIDs return quietly with no event.
        if (_cFindSlotInfo == null) return;
        if (_cFindSlotInfo != null && _cFindSlotInfo.TeamMemberInfo != null)
        {
            _cFindSlotInfo.TeamMemberInfo.refreshVoiceInfo(_voiceSetting);
        }
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID == _uid) //是否是本人
        {
            _m_wSelfSlotInfo = _cFindSlotInfo;
        }
        if (onMemberVoiceStateChg != null)
        {
            // Listeners receive the member object, which is null when the found slot has no member
            // info.
            onMemberVoiceStateChg.Invoke(_cFindSlotInfo.TeamMemberInfo);
        }
    }

    /// <summary>
    /// 刷新队长
    /// </summary>
    /// <param name="_uid"></param>
    public void refreshTeamMemberHostState(long _uid)
    {
        // Naming the current host again does nothing and raises no event.
        if (_m_lHostID == _uid)
        {
            return;
        }
        // The old host is demoted before _m_lHostID moves, so the leader flag passes from the old
        // member to the new one when both are found.
        WCGCustomBattleSlotInfo _cFindSlotInfo = getSlotInfoByAllUID(_m_lHostID);
        if (_cFindSlotInfo != null && _cFindSlotInfo.TeamMemberInfo != null)
        {
            _cFindSlotInfo.TeamMemberInfo.refreshTeamLeaderState(false);
        }
        // The id is updated even when the new host's slot is not found.
        _m_lHostID = _uid;
        _cFindSlotInfo = getSlotInfoByAllUID(_uid);
        if (_cFindSlotInfo != null && _cFindSlotInfo.TeamMemberInfo != null)
        {
            _cFindSlotInfo.TeamMemberInfo.refreshTeamLeaderState(true);
        }
        if (WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID == _uid) //是否是本人
        {
            _m_wSelfSlotInfo = _cFindSlotInfo;
        }
        if (onMemberLeaderStateChg != null)
        {
            onMemberLeaderStateChg.Invoke();
        }
        bool _isChange = false;
        // Teammate lineups are resent only when the new host is another player in the local
        // player's camp.
        if (_cFindSlotInfo != null && _cFindSlotInfo.IsHasPlayer && _cFindSlotInfo.TeamMemberInfo != null && _cFindSlotInfo.TeamMemberInfo.UID != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID && _m_wSelfSlotInfo != null && _cFindSlotInfo.CampId == _m_wSelfSlotInfo.CampId)
        {
            _isChange = true;
        }
        if (onTeamMemberLineupInfoChg != null && _isChange)
        {
            onTeamMemberLineupInfoChg.Invoke(getTeamMemberLineupInfoList());
        }
    }

    /// <summary>
    /// 刷新SLOT位置
    /// </summary>
    /// <param name="_slotId1"></param>
    /// <param name="_slotId2"></param>
    public void refreshTeamMemberSlot(int _slotId1, int _slotId2)
    {
        // Either slot may be a fighting slot or an observer slot, so a swap can also move a player
        // between a camp and the audience.
        WCGCustomBattleSlotInfo _slotInfo1 = getSlotInfoByAllSlot(_slotId1);
        WCGCustomBattleSlotInfo _slotInfo2 = getSlotInfoByAllSlot(_slotId2);
        if (_slotInfo1 == null || _slotInfo2 == null) return;
        bool _isChange = false;
        // Only a cross-camp swap changes who the local player's teammates are, so only that case
        // resends lineups; swapping two slots of camp 1 does not, swapping a slot of camp 1 with a
        // slot of camp 2 does.
        if (_slotInfo1.CampId != _slotInfo2.CampId)
        {
            _isChange = true;
        }
        // Member data is swapped between the two slot objects while the slots stay in place; the
        // temporaries hold slot 1's state before it is overwritten.
        bool _tempIsHasPlayer = _slotInfo1.IsHasPlayer;
        WCGTeamMemberInfo _tempMemberInfo = _slotInfo1.TeamMemberInfo;
        _slotInfo1.refreshTeamMemberInfo(_slotInfo2.IsHasPlayer, _slotInfo2.TeamMemberInfo);
        _slotInfo2.refreshTeamMemberInfo(_tempIsHasPlayer, _tempMemberInfo);
        // After the swap, the self reference follows the local player to whichever slot now holds
        // them.
        if (_slotInfo1 != null && _slotInfo1.TeamMemberInfo != null && _slotInfo1.TeamMemberInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
        {
            _m_wSelfSlotInfo = _slotInfo1;
        }
        else if (_slotInfo2 != null && _slotInfo2.TeamMemberInfo != null && _slotInfo2.TeamMemberInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
        {
            _m_wSelfSlotInfo = _slotInfo2;
        }
        if (onExchangeSlot != null)
        {
            onExchangeSlot.Invoke();
        }
        if (onTeamMemberLineupInfoChg != null && _isChange)
        {
            onTeamMemberLineupInfoChg.Invoke(getTeamMemberLineupInfoList());
        }
    }

    /// <summary>
    /// 刷新AI设置
    /// </summary>
    /// <param name="_slotId"></param>
    /// <param name="_raceId"></param>
    /// <param name="_type"></param>
    public void refreshRobotSetting(int _slotId,long _raceId,EWCGDifficulty _type)
    {
        // Only fighting camp slots are searched; observer slots are never matched here.
        WCGCustomBattleSlotInfo _slotInfo = _getSlotInfoBySlotID(_slotId);
        if (_slotInfo != null && _slotInfo.TeamMemberInfo != null)
        {
            _slotInfo.TeamMemberInfo.refreshRobotSetting(_raceId,_type);
            if (onChangeRobotSetting != null)
            {
                onChangeRobotSetting.Invoke(_slotInfo);
            }
        }
    }

    /// <summary>
    /// 刷新玩家在线状态
    /// </summary>
    /// <param name="_uid"></param>
    /// <param name="_isOnline"></param>
    public void refreshTeamMemberOnlineState(long _uid,bool _isOnline)
    {
        WCGCustomBattleSlotInfo _slotInfo = getSlotInfoByAllUID(_uid);
        // Empty slots, slots without member info and unknown UIDs are ignored, with no event.
        if (_slotInfo == null || !_slotInfo.IsHasPlayer || _slotInfo.TeamMemberInfo == null) return;
        _slotInfo.TeamMemberInfo.refreshOnLineState(_isOnline);
        if (onTeamMembetOnlineStateChg != null)
        {
            onTeamMembetOnlineStateChg.Invoke();
        }
    }

    /// <summary>
    /// 房间解散
    /// </summary>
    public void roomDisbanded()
    {
        clearAll();
        if (onRoomDisbanded != null)
        {
            onRoomDisbanded.Invoke();
        }
    }

    /// <summary>
    /// 其他玩家编辑队伍信息
    /// </summary>
    /// <param name="_uid"></param>
    /// <param name="_isEditing"></param>
    public void otherEditingLineUp(long _uid, bool _isEditing)
    {
        WCGCustomBattleSlotInfo _slotInfo = getSlotInfoByAllUID(_uid);
        // Empty slots and unknown UIDs are ignored, so listeners hear only about members present
        // in the model.
        if (_slotInfo == null || !_slotInfo.IsHasPlayer || _slotInfo.TeamMemberInfo == null) return;
        _slotInfo.TeamMemberInfo.refreshEditorLineupInfoState(_isEditing);
        if (onOtherEditingLineUp != null)
        {
            onOtherEditingLineUp(_uid, _isEditing);
        }
    }

    /// <summary>
    /// 开始比赛倒计时
    /// </summary>
    /// <param name="_time"></param>
    public void startBattleCountdownTime(int _time)
    {
        // Stores a deadline, not a duration: with _time 10 and realtimeSinceStartup 123.7, the
        // cast truncates to 123 and the stored value is 133. The remaining seconds are that value
        // minus the current realtimeSinceStartup.
        _m_lStartBattleCountdownTime = _time + (long)Time.realtimeSinceStartup; //Time.realtimeSinceStartup独立进程开始的时间
        if (onStartBattleCountdownTimeChg != null)
        {
            onStartBattleCountdownTimeChg(_m_lStartBattleCountdownTime);
        }
    }

    /// <summary>
    /// 根据SlotID获取队伍成员
    /// </summary>
    /// <param name="_slotID"></param>
    /// <returns></returns>
    private WCGCustomBattleSlotInfo _getSlotInfoBySlotID(int _slotID)
    {
        LANRARIACustomBattleCampInfo wTempCampInfo = null;
        WCGCustomBattleSlotInfo _slotInfo = null;
        // Stops at the first camp that holds the id and returns null when no fighting camp has it;
        // observer slots are not searched.
        for (int i = 0; i < _m_lCampList.Count; i++)
        {
            wTempCampInfo = _m_lCampList[i];
            if (wTempCampInfo == null) continue;

            _slotInfo = wTempCampInfo.getSlotInfo(_slotID);
            if (_slotInfo != null)
            {
                break;
            }
        }
        return _slotInfo;
    }

    /// <summary>
    /// 获取旁观中的个人
    /// </summary>
    /// <param name="_slotID"></param>
    /// <returns></returns>
    public WCGCustomBattleSlotInfo getAudienceInfoBySlotID(long _slotID)
    {
        if (_m_dAudienceCamp == null) return null;
        // List.Find returns null when no observer slot has this id.
        return _m_dAudienceCamp.SlotList.Find(item => item.SlotId == _slotID);
    }

    /// <summary>
    /// 根据UID获取旁观人员
    /// </summary>
    /// <param name="_slotID"></param>
    /// <returns></returns>
    public WCGCustomBattleSlotInfo getAudienceInfoByUID(long _slotID)
    {
        if (_m_dAudienceCamp == null) return null;
        // Although the parameter is named _slotID, it is compared with the member UID. Unlike
        // getSlotInfoByUID, IsHasPlayer is not checked.
        return _m_dAudienceCamp.SlotList.Find(item => item.TeamMemberInfo != null && item.TeamMemberInfo.UID == _slotID);
    }

    /// <summary>
    /// 根据SlotID获取队伍和旁观节点成员
    /// </summary>
    /// <param name="_slot"></param>
    /// <returns></returns>
    public WCGCustomBattleSlotInfo getSlotInfoByAllSlot(int _slot)
    {
        // Fighting camps are searched first, then the audience camp.
        WCGCustomBattleSlotInfo _slotInfo = _getSlotInfoBySlotID(_slot);
        if (_slotInfo == null)
        {
            _slotInfo = getAudienceInfoBySlotID(_slot);
        }
        return _slotInfo;
    }

    /// <summary>
    /// 根据UID获取包括队伍和旁观节点的成员
    /// </summary>
    /// <param name="_uid"></param>
    /// <returns></returns>
    public WCGCustomBattleSlotInfo getSlotInfoByAllUID(long _uid)
    {
        // If a UID appears in both a fighting camp and the audience, the fighting slot is
        // returned.
        WCGCustomBattleSlotInfo _slotInfo = getSlotInfoByUID(_uid);
        if (_slotInfo == null)
        {
            _slotInfo = getAudienceInfoByUID(_uid);
        }
        return _slotInfo;
    }

    /// <summary>
    /// 根据玩家UID获取阵营信息
    /// </summary>
    /// <param name="_uid"></param>
    /// <returns></returns>
    public WCGCustomBattleSlotInfo getSlotInfoByUID(long _uid)                      
    {
        WCGCustomBattleSlotInfo _slotInfo = null;
        LANRARIACustomBattleCampInfo wTempCampInfo = null;
        List<WCGCustomBattleSlotInfo> _wSlotInfoList = null;
        WCGCustomBattleSlotInfo _wSlotInfo = null;
        for (int i = 0; i < _m_lCampList.Count; i++)
        {
            wTempCampInfo = _m_lCampList[i];
            if (wTempCampInfo == null) continue;

            _wSlotInfoList = wTempCampInfo.SlotList;
            if (_wSlotInfoList == null) continue;

            for (int j = 0; j < _wSlotInfoList.Count; j++)
            {
                _wSlotInfo = _wSlotInfoList[j];
                if (_wSlotInfo == null) continue;

                // Requires IsHasPlayer, so a slot that still holds member data but is marked empty
                // does not match.
                if (_wSlotInfo.IsHasPlayer && _wSlotInfo.TeamMemberInfo != null && _uid == _wSlotInfo.TeamMemberInfo.UID)
                {
                    _slotInfo = _wSlotInfo;
                    break;
                }
            }

            // Leaves the outer loop once found, so the first match in camp order is returned.
            if (_slotInfo != null)
            {
                break;
            }
        }

        return _slotInfo;
    }

    /// <summary>
    /// 获取队友阵容信息
    /// </summary>
    /// <returns></returns>
    public List<WCGTeamMemberInfo> getTeamMemberLineupInfoList()
    {
        List<WCGTeamMemberInfo> _list = new List<WCGTeamMemberInfo>();
        // Returns an empty list, never null, when there is no self slot or its camp is not found.
        if (_m_wSelfSlotInfo == null) return _list;
        // The camp is looked up among fighting camps only, so an observer self gets an empty list
        // unless its camp id also names a fighting camp.
        LANRARIACustomBattleCampInfo _campInfo = getCampInfo(_m_wSelfSlotInfo.CampId);
        if (_campInfo == null) return _list;
        WCGCustomBattleSlotInfo _slotInfo = null;
        WCGTeamMemberInfo _member = null;
        for (int i = 0; i < _campInfo.SlotList.Count; i++)
        {
            _slotInfo = _campInfo.SlotList[i];
            if (_slotInfo == null || !_slotInfo.IsHasPlayer) continue;
            _member = _slotInfo.TeamMemberInfo;
            // AI members and the local player are left out.
            if (_member == null || _member.IsAI || WCGSingleton<WCGPlayerMgr>.instance.isPlayerSelf(_member.UID)) continue;
            // A member is included only if its lineup holds at least one actor or hero; for
            // example 0 actors and 2 heroes passes.
            if (_member.LineUpInfo == null || (_member.LineUpInfo.ActorList.Count == 0 && _member.LineUpInfo.HeroList.Count == 0)) continue;
            _list.Add(_member);
        }
        return _list;
    }

    /// <summary>
    /// 获取当前小队人数
    /// </summary>
    /// <returns></returns>
    public int getTemMemberNum()
    {
        List<WCGCustomBattleSlotInfo> _slotList = null;
        WCGCustomBattleSlotInfo _slotInfo = null;
        int _memberNum = 0;
        // Counts occupied fighting slots across all camps; observers are counted separately by
        // getAudienceNum.
        for (int i = 0; i < _m_lCampList.Count; i++)
        {
            _slotList = _m_lCampList[i].SlotList;

            for (int j = 0; j < _slotList.Count; j++)
            {
                _slotInfo = _slotList[j];
                if (_slotInfo.IsHasPlayer)
                {
                    _memberNum++;
                }
            }
        }
        return _memberNum;
    }
    
    /// <summary>
    /// 获取当前已准备的人数
    /// </summary>
    /// <returns></returns>
    public int getTemMemberReadyNum()
    {
        List<WCGCustomBattleSlotInfo> _slotList = null;
        WCGCustomBattleSlotInfo _slotInfo = null;
        int _memberNum = 0;
        for (int i = 0; i < _m_lCampList.Count; i++)
        {
            _slotList = _m_lCampList[i].SlotList;

            for (int j = 0; j < _slotList.Count; j++)
            {
                _slotInfo = _slotList[j];
                if (_slotInfo.IsHasPlayer && _slotInfo.TeamMemberInfo != null && _slotInfo.TeamMemberInfo.IsReady)
                {
                    _memberNum++;
                }
            }
        }

        // Unlike getTemMemberNum, ready observers are counted too.
        if (_m_dAudienceCamp != null && _m_dAudienceCamp.SlotList != null)
        {
            _slotList = _m_dAudienceCamp.SlotList;
            for (int i = 0; i < _slotList.Count; i++)
            {
                _slotInfo = _slotList[i];
                if (_slotInfo.IsHasPlayer && _slotInfo.TeamMemberInfo != null && _slotInfo.TeamMemberInfo.IsReady)
                {
                    _memberNum++;
                }
            }
        }
        return _memberNum;
    }

    /// <summary>
    /// 获取旁观的人数
    /// </summary>
    /// <returns></returns>
    public int getAudienceNum()
    {
        if (_m_dAudienceCamp == null || _m_dAudienceCamp.SlotList == null) return 0;
        List<WCGCustomBattleSlotInfo> _slotList = null;
        WCGCustomBattleSlotInfo _slotInfo = null;
        int _memberNum = 0;
        _slotList = _m_dAudienceCamp.SlotList;

        // Gives the same count as AudiencerNum.
        for (int j = 0; j < _slotList.Count; j++)
        {
            _slotInfo = _slotList[j];
            if (_slotInfo.IsHasPlayer)
            {
                _memberNum++;
            }
        }
        return _memberNum;
    }

    public bool isTeamFull()
    {
        // With observing off, full means every fighting slot is taken; for example PlayerAmount 8
        // and 8 members gives true. With observing on, the occupied observer count must also equal
        // AudienceAmount from config, so 8 players with 2 of 4 observer places taken gives false.
        if ((_m_iPlayerAmount == getTemMemberNum() && !_m_bIsCanOb) || (getAudienceNum() == _m_iAudienceAmount && _m_iPlayerAmount == getTemMemberNum() && _m_bIsCanOb))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 是否已经发送过邀请
    /// </summary>
    /// <param name="_uid"></param>
    /// <returns></returns>
    public bool isExistSendInviteMsgUIDList(long _uid)
    {
        if (_m_lSendInviteMsgUIDList.Contains(_uid))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 移除已发送过的邀请
    /// </summary>
    /// <param name="_uid"></param>
    public void removeSendInviteMsgUID(long _uid)
    {
        // The list holds each UID at most once, so one Remove clears it.
        if (_m_lSendInviteMsgUIDList.Contains(_uid))
        {
            _m_lSendInviteMsgUIDList.Remove(_uid);
        }
    }
    /// <summary>
    /// 添加邀请发送的对象
    /// </summary>
    /// <param name="_uid"></param>
    public void addSendInviteMsgUID(long _uid)
    {
        // No UID is recorded while the room counts as full.
        if (isTeamFull())
        {
            return;
        }
        if (!_m_lSendInviteMsgUIDList.Contains(_uid))
        {
            _m_lSendInviteMsgUIDList.Add(_uid);
        }
    }
    /// <summary>
    /// 清除已发送过的邀请信息
    /// </summary>
    public void clearSendInviteMsgUIDList()
    {
        // Clears only the invite list; room state stays as it is.
        _m_lSendInviteMsgUIDList.Clear();
    }
    #endregion
}
