/*
 * Parses a C_CUSTOM_ROOM_SELECT_DUNGEON tutorial effect whose whole argument is one dungeon id,
 * exposed read-only through dungeonId. Instances come only from readVariable, since the
 * constructor is protected.
 */
using System;
using UnityEngine;

public class WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon : _AWCGTutorialEffectInfo
{
	private long _m_lDungeonId;

	protected WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon()
	{
	}

	public long dungeonId
	{
		get
		{
			return this._m_lDungeonId;
		}
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.C_CUSTOM_ROOM_SELECT_DUNGEON;
		}
	}

	public static WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon readVariable(string _str)
	{
		if (string.IsNullOrEmpty(_str))
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon example: enum:customBattleRefId， Error Str: " + _str);
			return null;
		}
		WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon wCGTutorialEffectTutorialCustomBattleRoomSelectDungeon = new WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon();
		// Anything long.Parse rejects, such as "12a" or a value beyond Int64, is logged and gives
		// null. A bad config entry therefore never yields an instance with a default id.
		try
		{
			wCGTutorialEffectTutorialCustomBattleRoomSelectDungeon._m_lDungeonId = long.Parse(_str);
			return wCGTutorialEffectTutorialCustomBattleRoomSelectDungeon;
		}
		catch (Exception)
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialCustomBattleRoomSelectDungeon example: enum:customBattleRefId， Error Str: " + _str);
		}
		return null;
	}
}
