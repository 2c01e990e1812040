/*
 * Builds an enter-chapter tutorial effect from a "raceId:chapterId" string, exposing both longs
 * and the type C_ENTER_PVE_CHAPTER. readVariable checks for an empty string, then for at least two
 * pieces, then parses both, and it logs and returns null at whichever step fails.
 */
using UnityEngine;
using System;

/// <summary>
/// 进入PVE副本章节
/// </summary>
public class WCGTutorialEffectEnterPVEChapter : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// 舞台ID
    /// </summary>
    private long _m_lRaceId;

    /// <summary>
    /// 章节ID
    /// </summary>
    private long _m_lChapterId;

    /// <summary>
    /// Protected, so code outside this class and its subclasses goes through readVariable.
    /// </summary>
    protected WCGTutorialEffectEnterPVEChapter()
    {
        
    }

    /// <summary>
    /// 修改的舞台ID
    /// </summary>
    public long raceId
    {
        get
        {
            return _m_lRaceId;
        }
    }

    /// <summary>
    /// 章节ID
    /// </summary>
    public long chapterId
    {
        get
        {
            return _m_lChapterId;
        }
    }

    /// <summary>
    /// 教程效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.C_ENTER_PVE_CHAPTER;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectEnterPVEChapter readVariable(string _str)
    {
        //  example: raceId:chapterId
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectEnterPVEChapter example: enum:raceId:chapterId" +
                        "， Error Str: " + _str);
            return null;
        }
        string[] _param = _str.Split(':');
        // Only the first two pieces are used, so "3:7:9" reads as race 3 and chapter 7.
        if (_param.Length < 2)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectEnterPVEChapter example: enum:raceId:chapterId" +
                        "， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectEnterPVEChapter _info = new WCGTutorialEffectEnterPVEChapter();
        // Both values must parse for the object to be returned. If the race ID succeeds and the
        // chapter ID fails, the object is discarded together with the race ID already stored in
        // it.
        try
        {
            _info._m_lRaceId = long.Parse(_param[0]);
            _info._m_lChapterId = long.Parse(_param[1]);
            return _info;
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectEnterPVEChapter example: enum:raceId:chapterId" +
                        "， Error Str: " + _str);
        }

        return null;
    }
}
