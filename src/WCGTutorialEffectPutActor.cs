/*
 * Holds one tutorial effect that places a number of copies of an actor on a map cell at a given
 * level. readVariable builds it from a colon-separated config string, and the getters read the
 * fields back. The effect type it reports is always PUT_ACTOR.
 */
using UnityEngine;
using System;

/// <summary>
/// C_PUT_ACTOR 指定actor，位置，等级
/// </summary>
public class WCGTutorialEffectPutActor : _AWCGTutorialEffectInfo
{
    private int _m_iActorId;//actor id;
    private DLMapPos _m_pMapPos;//位置：位置,int类型，x,z
    private int _m_iPutNum;//个数
    private int _m_iLevel;//等级

    protected WCGTutorialEffectPutActor()
    {

    }
    public int ActorID
    {
        get
        {
            return _m_iActorId;
        }
    }
    public DLMapPos MapPos
    {
        get
        {
            return _m_pMapPos;
        }
    }
    public int PutNum
    {
        get 
        {
            return _m_iPutNum;
        }
    }
    public int Level
    {
        get
        {
            return _m_iLevel;
        }
    }
    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.PUT_ACTOR;
        }
    }
    public static new WCGTutorialEffectPutActor readVariable(string _str)
    {
        WCGTutorialEffectPutActor kScriptEffectInfo = new WCGTutorialEffectPutActor();
        //strCode:actorID:pos.x:pos.z:num:level


        string[] objStrArr = _str.Split(':');
        // Five fields are required, and fewer gives null. Fields past the fifth are ignored.
        if (objStrArr.Length < 5)
        {
            Debug.LogError("效果配置错误 - TutorialPutHero example: enum:HeroID:pos.x:pos.z Error Str: " + _str);
            return null;
        }
        try
        {
            // Fields parse in order, so "12:3:4:2:5" gives actor 12 at (3,4), 2 of them, at level
            // 5. If one field fails, the error is logged, later fields stay 0 and the object is
            // still returned.
            kScriptEffectInfo._m_iActorId = int.Parse(objStrArr[0]);
            kScriptEffectInfo._m_pMapPos = new DLMapPos(int.Parse(objStrArr[1]), int.Parse(objStrArr[2]));
            kScriptEffectInfo._m_iPutNum = int.Parse(objStrArr[3]);
            kScriptEffectInfo._m_iLevel = int.Parse(objStrArr[4]);
        }
        catch(Exception )
        {
            Debug.LogError("效果配置错误 - TutorialPutHero example: enum:HeroID:pos.x:pos.z Error Str: " + _str);
        }
        return kScriptEffectInfo;
    }
}
