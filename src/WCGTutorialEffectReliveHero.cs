/*
 * Holds the hero ID and group ID for a tutorial step that revives a hero, parsed from
 * "heroID:groupID". The effect type it reports is RELIVE_HERO.
 */
using UnityEngine;
using System;

/// <summary>
/// 复活英雄
/// </summary>
public class WCGTutorialEffectReliveHero : _AWCGTutorialEffectInfo
{
    private long _m_lHeroID;
    private int _m_lGroupID;

    protected WCGTutorialEffectReliveHero()
    {
        
    }

    public long HeroID
    {
        get
        {
            return _m_lHeroID;
        }
    }
    public int GroupID
    {
        get
        {
            return _m_lGroupID;
        }
    }

	public override EWCGTutorialEffectType effectType 
	{
		get 
		{
			return EWCGTutorialEffectType.RELIVE_HERO;
		}
	}
	
	public static new WCGTutorialEffectReliveHero readVariable(string _str)
	{
		try
		{
            string[] objStrArr = _str.Split(':');

            // Both fields are required, and fields past the second are ignored.
            if (objStrArr.Length < 2)
            {
                Debug.LogError("教程窗口DragSuccess配置错误 - WCGTutorialEffectReliveHero example: enum:heroID:groupID Error Str: " + _str);
                return null;
            }

			WCGTutorialEffectReliveHero kInfo = new WCGTutorialEffectReliveHero();
			// For "5001:2" the hero is 5001 in group 2. The hero ID is read as a long and the
			// group as an int, and a failure in either returns null.
			kInfo._m_lHeroID = long.Parse(objStrArr[0]);
            kInfo._m_lGroupID = int.Parse(objStrArr[1]);
			return kInfo;
		}
		catch (Exception )
		{
			Debug.LogError("效果配置错误 - WCGTutorialEffectReliveHero example: enum:heroID:groupID， Error Str: " + _str);
		}
		
		return null;
	}
}
