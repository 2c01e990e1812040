/*
 * Parses a USE_TEAM_SKILL tutorial effect of the form skillId:x:z into a skill id plus a DLMapPos
 * made from the next two integer fields.
 */
using System;
using UnityEngine;

public class WCGTutorialEffectUseTeamSkill : _AWCGTutorialEffectInfo
{
	private int _m_iSkillId;

	private DLMapPos _m_pMapPos;

	protected WCGTutorialEffectUseTeamSkill()
	{
	}

	public int SkillID
	{
		get
		{
			return this._m_iSkillId;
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
			return EWCGTutorialEffectType.USE_TEAM_SKILL;
		}
	}

	public static WCGTutorialEffectUseTeamSkill readVariable(string _str)
	{
		WCGTutorialEffectUseTeamSkill wcgtutorialEffectUseTeamSkill = new WCGTutorialEffectUseTeamSkill();
		// Splitting needs a non-null argument, since nothing checks for null first.
		string[] array = _str.Split(new char[]
		{
			':'
		});
		// With fewer than three fields the result is null. "12:5:9" gives skill 12 with position
		// fields 5 and 9, and anything after the third field is dropped.
		if (array.Length < 3)
		{
			Debug.LogError("效果配置错误 - TutorialEffectUseTeamSkill example: enum:TeamSkillID:pos.x:pos.z Error Str: " + _str);
			return null;
		}
		try
		{
			wcgtutorialEffectUseTeamSkill._m_iSkillId = int.Parse(array[0]);
			wcgtutorialEffectUseTeamSkill._m_pMapPos = new DLMapPos(int.Parse(array[1]), int.Parse(array[2]));
		}
		catch (Exception)
		{
			Debug.LogError("效果配置错误 - TutorialEffectUseTeamSkill example: enum:TeamSkillID:pos.x:pos.z Error Str: " + _str);
		}
		// This is also returned after a logged number error, so "12:5:x" keeps skill 12 but leaves
		// MapPos unassigned.
		return wcgtutorialEffectUseTeamSkill;
	}
}
