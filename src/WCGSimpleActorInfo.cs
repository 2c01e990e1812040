/*
 * A serializable record of an actor's model ID, level and skin ID. The parameterless constructor
 * sets all three to zero, and the other constructor copies its arguments.
 */
using UnityEngine;
using System;

// 最简模型信息
[Serializable]
public class WCGSimpleActorInfo
{
    public long actorID;    // 模型ID
    public int actorLevel;  // 等级
    public long skinId;     // 皮肤

    public WCGSimpleActorInfo()
    {
        actorID = 0;
        actorLevel = 0;
        skinId = 0;
    }

    public WCGSimpleActorInfo(long _actorId, int _level, long _skinId)
    {
        actorID = _actorId;
        actorLevel = _level;
        skinId = _skinId;
    }
}
