/*
 * Describes dungeons. WCGDungeonCreeps holds one creep type's name, refresh timing, reward text,
 * rule text and icon. WCGDungeonDetailRefObj keys a dungeon by dungeonId and holds its size, play
 * text, creep points, creep list, team skills and display entries.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WCGDungeonCreeps
{
    public EWCGMapCreeps creep_type;
	public string       name;
	/// <summary>
	/// Both refresh fields are whole seconds.
	/// </summary>
	public int          refresh_time_sec;
	public int          refresh_interval_sec;
	public string       beat_reward;
	public string       special_rule;
    public WCGGSpriteIndex icon;
}
    [Serializable]
public class WCGDungeonDetailRefObj : GarvaFen._IALBasicRefObj
{
	public long       dungeonId;        // 副本id
	public string     name;             // 副本名
	public WCGGTextureIndex icon;             // 副本小图icon
	public int        length;           // 长度
	public int        width;            // 宽度
	public string     type;             // 副本类型
	public string     how_to_play;      // 玩法
    public List<EWCGMapCreeps> creeps_point_list;   // 刷怪点
    public List<WCGDungeonCreeps> creeps_list;    // 怪物集合
	public List<long> team_skill_list;  // 队伍技能集合
    public List<EWCGDungeonDetailDesc> show_desc_list;  // 显示信息


    public long _refId
    {
        get { return dungeonId; }
    }
}
