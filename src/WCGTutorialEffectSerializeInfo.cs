/*
 * Turns tutorial effect config text into entries that hold an effect type and its raw argument
 * string. The typed effect is built through _AWCGTutorialEffectInfo.readEffectInfo the first time
 * effectInfo is read. readEffectList takes a ';'-separated list and readEffect takes one entry.
 * Both split only on the first ':', so "SWITCH_STAGE_TEAM_SCENE:3:true:7" keeps "3:true:7" as the
 * argument for the subclass to parse.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WCGTutorialEffectSerializeInfo
{
    public _AWCGTutorialEffectInfo effectInfo
	{
		get
		{
			if (!this._m_bHasInit)
			{
				// Set before parsing, so the parse runs at most once per instance, even if it
				// throws.
				this._m_bHasInit = true;
				this._m_eiEffectInfo = _AWCGTutorialEffectInfo.readEffectInfo(this.effect_type, this.effect_info_str);
				if (this._m_eiEffectInfo == null)
				{
					throw new Exception("效果没有读取成功: " + this.effect_type + ":" + this.effect_info_str);
				}
			}
			return this._m_eiEffectInfo;
		}
	}

	public static List<WCGTutorialEffectSerializeInfo> readEffectList(string _str)
	{
		if (_str == null || _str == string.Empty)
		{
			return null;
		}
		List<WCGTutorialEffectSerializeInfo> list = new List<WCGTutorialEffectSerializeInfo>();
		foreach (string text in _str.Split(new char[]
		{
			';'
		}))
		{
			string[] array2 = text.Split(new char[]
			{
				':'
			}, 2);
			if (array2.Length >= 1)
			{
				WCGTutorialEffectSerializeInfo wcgtutorialEffectSerializeInfo = new WCGTutorialEffectSerializeInfo();
				// Names match case-insensitively. An unknown or empty name, such as the empty
				// entry after a trailing ';', makes Enum.Parse throw.
				wcgtutorialEffectSerializeInfo.effect_type = (EWCGTutorialEffectType)Enum.Parse(typeof(EWCGTutorialEffectType), array2[0], true);
				// With no ':' the argument is null, e.g. for "UNLOCK_PLAYER_OPERATION".
				wcgtutorialEffectSerializeInfo.effect_info_str = ((array2.Length == 2) ? array2[1] : null);
				list.Add(wcgtutorialEffectSerializeInfo);
			}
		}
		return list;
	}

	public static WCGTutorialEffectSerializeInfo readEffect(string _str)
	{
		if (_str == null || _str == string.Empty)
		{
			return null;
		}
		string[] array = _str.Split(new char[]
		{
			':'
		}, 2);
		if (array.Length < 1)
		{
			return null;
		}
		return new WCGTutorialEffectSerializeInfo
		{
			effect_type = (EWCGTutorialEffectType)Enum.Parse(typeof(EWCGTutorialEffectType), array[0], true),
			effect_info_str = ((array.Length == 2) ? array[1] : null)
		};
	}

	public EWCGTutorialEffectType effect_type;

	public string effect_info_str;

	[NonSerialized]
	private _AWCGTutorialEffectInfo _m_eiEffectInfo;

	[NonSerialized]
	private bool _m_bHasInit;
}
