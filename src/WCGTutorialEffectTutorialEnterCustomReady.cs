/*
 * Holds the dungeon ID and grade ID for a tutorial step that opens the ready screen, parsed from
 * "dungeonId:gradeId". The effect type it reports is ENTER_CUSTOM_READY.
 */
using UnityEngine;
using System;

/// <summary>
/// 引导进入准备界面
/// </summary>
public class WCGTutorialEffectTutorialEnterCustomReady : _AWCGTutorialEffectInfo
{
    private long _m_lDungeonId;
    private int _m_iGradeID;

    protected WCGTutorialEffectTutorialEnterCustomReady()
    {
    }
  
    public long dungeonId
    {
        get
        {
            return _m_lDungeonId;
        }
    }
    public int GradeId
    {
        get
        {
            return _m_iGradeID;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.ENTER_CUSTOM_READY;
        }
    }

    public static new WCGTutorialEffectTutorialEnterCustomReady readVariable(string _str)
    {
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialEnterCustomReady example: enum:dungeonId， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectTutorialEnterCustomReady stInfo = new WCGTutorialEffectTutorialEnterCustomReady();

        try
        {
            // At most two parts are made. "1001:3" gives dungeon 1001 and grade 3, while
            // "1001:3:4" leaves "3:4" for the grade, which fails to parse and returns null.
            string[] strArr = _str.Split(new char[] { ':' }, 2);
            stInfo._m_lDungeonId = long.Parse(strArr[0]);
            // With no colon there is no second part, so the index error is caught and the result
            // is null; the grade is therefore required.
            stInfo._m_iGradeID = int.Parse(strArr[1]);
            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialEnterCustomReady example: enum:dungeonId， Error Str: " + _str);
        }

        return null;
    }
}
