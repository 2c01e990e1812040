/*
 * Holds the tutorial IDs that a step marks as done, parsed from a colon-separated list. The effect
 * type it reports is SET_TUTORIAL_DONE.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 设置引导完成
/// </summary>
public class WCGTutorialEffectSetTutorialDone : _AWCGTutorialEffectInfo
{
    List<long> _m_lTutorialIdList;

    protected WCGTutorialEffectSetTutorialDone()
    {
        
    }

    public List<long> tutorialIdList
    {
        get{ return _m_lTutorialIdList;}
    }

	public override EWCGTutorialEffectType effectType 
	{
		get 
		{
			return EWCGTutorialEffectType.SET_TUTORIAL_DONE;
		}
	}
	
	public static new WCGTutorialEffectSetTutorialDone readVariable(string _str)
	{
        // Null or empty input returns null before anything is allocated.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectForceTutorialDone example: enum:EWCGTutorialType， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectSetTutorialDone stInfo = new WCGTutorialEffectSetTutorialDone();
        // The list is created before parsing, so a returned object never carries a null list.
        stInfo._m_lTutorialIdList = new List<long>();

        try
        {
            // Each field is one long ID in order, so "3:8:12" gives [3, 8, 12]. A single bad field
            // discards the whole list and the method returns null.
            string[] objStrArr = _str.Split(':');
            for (int i = 0; i < objStrArr.Length; i++)
            {
                stInfo._m_lTutorialIdList.Add(long.Parse(objStrArr[i]));
            }

            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectForceTutorialDone example: enum:id， Error Str: " + _str);
        } 
        
        return null;
	}
}
