/*
 * Parses a SWITCH_STAGE_TEAM_SCENE tutorial effect of the form dungeonId:isFight with an optional
 * third raceId field, exposing each through a read-only property.
 */
using System;
using UnityEngine;

public class WCGTutorialEffectTutorialSwitchTeam : _AWCGTutorialEffectInfo
{
	private long _m_lDungeonId;

	private bool _m_bIsFight;

	private long _m_lRaceId;

	protected WCGTutorialEffectTutorialSwitchTeam()
	{
	}

	public long dungeonId
	{
		get
		{
			return this._m_lDungeonId;
		}
	}

	public bool isFight
	{
		get
		{
			return this._m_bIsFight;
		}
	}

	public long raceId
	{
		get
		{
			return this._m_lRaceId;
		}
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.SWITCH_STAGE_TEAM_SCENE;
		}
	}

	public static WCGTutorialEffectTutorialSwitchTeam readVariable(string _str)
	{
		if (string.IsNullOrEmpty(_str))
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialSwitchTeam example: enum:dungeonId:isFight(:raceId)， Error Str: " + _str);
			return null;
		}
		string[] array = _str.Split(new char[]
		{
			':'
		});
		// Fewer than two fields returns null. Fields past the third are ignored.
		if (array.Length < 2)
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialSwitchTeam example: enum:dungeonId:isFight(:raceId)， Error Str: " + _str);
			return null;
		}
		WCGTutorialEffectTutorialSwitchTeam wcgtutorialEffectTutorialSwitchTeam = new WCGTutorialEffectTutorialSwitchTeam();
		try
		{
			wcgtutorialEffectTutorialSwitchTeam._m_lDungeonId = long.Parse(array[0]);
			// bool.Parse accepts only "true" or "false" in any letter case, so "1" throws.
			wcgtutorialEffectTutorialSwitchTeam._m_bIsFight = bool.Parse(array[1]);
			// raceId stays 0 when omitted: "3:true" gives dungeon 3, fight true, race 0.
			if (array.Length > 2)
			{
				wcgtutorialEffectTutorialSwitchTeam._m_lRaceId = long.Parse(array[2]);
			}
		}
		catch (Exception)
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialSwitchTeam example: enum:dungeonId:isFight(:raceId)， Error Str: " + _str);
		}
		// This is also reached after a logged parse failure, so the instance comes back with
		// whatever fields were set before the failing one.
		return wcgtutorialEffectTutorialSwitchTeam;
	}
}
