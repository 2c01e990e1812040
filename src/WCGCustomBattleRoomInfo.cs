/*
 * Builds the client-side record of one custom-battle lobby room from a server list item. It copies
 * the item's fields and casts the match type and room state to enums. It then resolves the minimum
 * grade, the dungeon's map sandtable texture and the matching battle config through reference and
 * manager singletons. Rooms compare by room id, so sorting a list of them orders it by ascending
 * id.
 */
using UnityEngine;
using System;
using Common;

public class WCGCustomBattleRoomInfo : IComparable<WCGCustomBattleRoomInfo>
{
    private Int64 _m_lRoomId;
    private Boolean _m_bIsNeedPassWord;
    private Int32 _m_iMinGrade;
    private EWCGCustomMatchType _m_eMatchType;
    private EWCGCustomRoomState _m_eRoomState;
    private Int64 _m_lHostUId;         //房主UID
    private String _m_sHostName;        //房主名称
    private Int32 _m_iMaxFightNum;        //最大参战人数
    private Int32 _m_iCurFightNum;        //当前参战人数
    private Int32 _m_iMaxOBNum;           // 最大观战人数
    private Int32 _m_iCurOBNum;           // 当前观战人数
    private Int64 _m_lDungeonId;      //地图副本标识
    private Boolean _m_bIsCanOB;            //  是否可观看战局
    private Boolean _m_bIsEquite;           //  是否装备对等0-不对等1-对等
    private WCGGradesRefObj _m_grJoinGrade;//允许参战的最低段位
    private WCGGTextureIndex _m_texMapIcon;
    private CustomBattleInfo _m_cbrCustomBattleInfo;

    //========================================================================

    public WCGCustomBattleRoomInfo(Common_CustomRoomListItem _room) 
	{
		_m_lRoomId                   = _room.getRoomId();
		_m_bIsNeedPassWord           = _room.getIsNeedPassord();
		_m_iMinGrade                 = _room.getMinGrade();
		// The raw integers from the list item are cast straight to the enums, so a value with no
		// named member is kept as an unnamed enum value rather than rejected.
		_m_eMatchType                = (EWCGCustomMatchType)_room.getMatchType();
		_m_eRoomState                = (EWCGCustomRoomState)_room.getRoomState();
		_m_lHostUId                  = _room.getHostUid();
		_m_sHostName                 = _room.getHostName();
		_m_iMaxFightNum              = _room.getMaxFightNum();
		_m_iCurFightNum              = _room.getCurFightNum();
		_m_iMaxOBNum                 = _room.getMaxObNum();
		_m_iCurOBNum                 = _room.getCurObNum();
		_m_bIsCanOB                  = _room.getIsCanOb();
		_m_bIsEquite                 = _room.getIsEquit();

		// Resolves the numeric minimum grade into its grade reference object, which is what the
		// joinGrade property exposes.
		_m_grJoinGrade  = WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_m_iMinGrade);

        _m_lDungeonId = _room.getDungeonId();
        // The icon comes from a two-step lookup, dungeon id to dungeon and then dungeon's map id
        // to map; if either lookup yields null, mapIcon keeps its default value.
        WCGDungeonRefObj _drDungeon = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_m_lDungeonId);
        if (_drDungeon != null)
        {
            WCGMapRefObj _drMap = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_drDungeon.mapId);
            if (_drMap != null)
            {
                _m_texMapIcon = _drMap.tex_sandtable;
            }
        }

		// Goes through the lobby manager, which builds and caches the battle list for this match
		// type on first use; the result is null when no configured battle of that type uses this
		// dungeon id.
		_m_cbrCustomBattleInfo = WCGSingleton<WCGCustomBattleRoomMgr>.instance.getCustomBattleInfo(_m_eMatchType, _m_lDungeonId);
    }

    //=========================================================================

    public Int64 roomId         { get { return _m_lRoomId; } }
    public Int64 hostUId        { get { return _m_lHostUId; } }
    public String hostName      { get { return _m_sHostName; } }
    public Boolean isNeedPassword      { get { return _m_bIsNeedPassWord; } }
    public Int32 minGrade       { get { return _m_iMinGrade; } }
    public EWCGCustomMatchType matchType    { get { return _m_eMatchType; } }
    public EWCGCustomRoomState roomState    { get { return _m_eRoomState; } }
    public WCGGradesRefObj joinGrade      { get { return _m_grJoinGrade; } }
    public Int32 maxFightNum    { get { return _m_iMaxFightNum; } }
    public Int32 curFightNum    { get { return _m_iCurFightNum; } }
    public Int32 maxOBNum       { get { return _m_iMaxOBNum; } }
    public Int32 curOBNum       { get { return _m_iCurOBNum; } }

    public WCGGTextureIndex mapIcon
    {
        get { return _m_texMapIcon; }
    }

	public CustomBattleInfo customBattle
    {
        get { return _m_cbrCustomBattleInfo; }
    }
    public Boolean isCanOB            { get { return _m_bIsCanOB; } }
    public Boolean isEquite           { get { return _m_bIsEquite; } }

    /// <summary>
    /// Orders by room id alone, so for ids 12 and 7, Sort places 7 first; rooms with equal ids
    /// compare as equal whatever their other fields are.
    /// </summary>
    public Int32 CompareTo(WCGCustomBattleRoomInfo other)
    {
        return _m_lRoomId.CompareTo(other.roomId);
    }

} // End of class
