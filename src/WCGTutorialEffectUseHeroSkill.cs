/*
 * Parses a USE_HERO_SKILL tutorial effect of the form heroId:x:z into a hero id plus a DLMapPos
 * built from the second and third fields.
 */
using System;
using UnityEngine;

public class WCGTutorialEffectUseHeroSkill : _AWCGTutorialEffectInfo
{
	private int _m_iHeroId;

	private DLMapPos _m_pMapPos;

	protected WCGTutorialEffectUseHeroSkill()
	{
	}

	public int HeroID
	{
		get
		{
			return this._m_iHeroId;
		}
	}

	public DLMapPos MapPos
	{
		get
		{
			return this._m_pMapPos;
		}
	}

	public override EWCGTutorialEffectType effectType
	{
		get
		{
			return EWCGTutorialEffectType.USE_HERO_SKILL;
		}
	}

	public static WCGTutorialEffectUseHeroSkill readVariable(string _str)
	{
		WCGTutorialEffectUseHeroSkill wcgtutorialEffectUseHeroSkill = new WCGTutorialEffectUseHeroSkill();
		// The argument must be non-null, as it is split without a prior check.
		string[] array = _str.Split(new char[]
		{
			':'
		});
		// Fewer than three fields returns null: "7:10:4" yields hero 7 with position fields 10 and
		// 4, and any extra fields are ignored.
		if (array.Length < 3)
		{
			Debug.LogError("效果配置错误 - TutorialEffectUseTeamSkill example: enum:TeamSkillID:pos.x:pos.z Error Str: " + _str);
			return null;
		}
		try
		{
			wcgtutorialEffectUseHeroSkill._m_iHeroId = int.Parse(array[0]);
			wcgtutorialEffectUseHeroSkill._m_pMapPos = new DLMapPos(int.Parse(array[1]), int.Parse(array[2]));
		}
		catch (Exception)
		{
			Debug.LogError("效果配置错误 - TutorialEffectUseTeamSkill example: enum:TeamSkillID:pos.x:pos.z Error Str: " + _str);
		}
		// This is also reached after a logged parse failure, so "7:a:4" returns hero 7 with MapPos
		// never assigned.
		return wcgtutorialEffectUseHeroSkill;
	}
}
