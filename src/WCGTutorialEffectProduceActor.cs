/*
 * Reads a produce-actor tutorial effect from an "actorId:level[:count]" string, holding a long
 * actor ID, an int level and an int count, with type PRODUCE_ACTOR. The count is optional and
 * defaults to 1.
 */
using UnityEngine;
using System;

/// <summary>
/// 制作卡牌模块
/// </summary>
public class WCGTutorialEffectProduceActor : _AWCGTutorialEffectInfo
{
    /// <summary>
    /// ActorID
    /// </summary>
    private long _m_lActorId;

    /// <summary>
    /// ActorLevel
    /// </summary>
    private int _m_iActorLevel;

    /// <summary>
    /// 卡牌数量
    /// </summary>
    private int _m_iCount;

    /// <summary>
    /// Protected, so code outside this class and its subclasses uses readVariable.
    /// </summary>
    protected WCGTutorialEffectProduceActor()
    {
    }

    /// <summary>
    /// ActorID
    /// </summary>
    public long ActorID
    {
        get
        {
            return _m_lActorId;
        }
    }

    /// <summary>
    /// ActorLevel
    /// </summary>
    public int ActorLevel
    {
        get
        {
            return _m_iActorLevel;
        }
    }

    /// <summary>
    /// 数量
    /// </summary>
    public int Count
    {
        get
        {
            return _m_iCount;
        }
    }
    /// <summary>
    /// 获取效果类型
    /// </summary>
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.PRODUCE_ACTOR;
        }
    }

    /// <summary>
    /// 从字符串中读取描述
    /// </summary>
    /// <param name="_str">字符串</param>
    /// <returns>描述</returns>
    public static WCGTutorialEffectProduceActor readVariable(string _str)
    {
        string[] _strList = _str.Split(':');
        // A string without a colon logs and returns null.
        if (_strList.Length < 2)
        {
            Debug.LogError("教程窗口ProduceActor配置错误 - TutorialProduceActor example: enum:ActorID:ActorLevel Error Str: " + _str);
            return null;
        }
        WCGTutorialEffectProduceActor _info = new WCGTutorialEffectProduceActor();
        // None of the parses is caught, so a non-numeric actor ID, level or count throws out of
        // readVariable.
        _info._m_lActorId = long.Parse(_strList[0]);
        _info._m_iActorLevel = int.Parse(_strList[1]);

        // "5:2" gives count 1, and "5:2:3" gives count 3; any fourth piece is ignored because the
        // split has no limit.
        if (_strList.Length < 3)
        {
            _info._m_iCount = 1;
        }
        else
        {
            _info._m_iCount = int.Parse(_strList[2]);
        }
        return _info;
    }
}
