/*
 * Holds a tutorial effect that names a building actor and a map cell, parsed from a
 * colon-separated string by readVariable and exposed through read-only getters. The effect type it
 * reports is always PUT_ACTOR_BUILDING.
 */
using UnityEngine;
using System;

/// <summary>
/// C_PUT_ACTOR_BUILDING 让地方特定建筑：
/// </summary>
public class WCGTutorialEffectPutActorBuilding : _AWCGTutorialEffectInfo
{
    private int _m_iActorId;
    private DLMapPos _m_pMapPos;

    protected WCGTutorialEffectPutActorBuilding()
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

    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.PUT_ACTOR_BUILDING;
        }
    }
    public static new WCGTutorialEffectPutActorBuilding readVariable(string _str)
    {
        WCGTutorialEffectPutActorBuilding kScriptEffectInfo = new WCGTutorialEffectPutActorBuilding();
        string[] objStrArr = _str.Split(':');
        // Three fields are required (actor ID, x, z); shorter input returns null, and anything
        // past the third field is ignored.
        if (objStrArr.Length < 3)
        {
            Debug.LogError("效果配置错误 - TutorialEffectPutActorBuilding example: enum:BuildingActorID:pos.x:pos.z Error Str: " + _str);
            return null;
        }
        try
        {
            // For "7:10:-2" the actor is 7 at (10,-2). On a parse failure the error is logged and
            // the partly filled object is still returned.
            kScriptEffectInfo._m_iActorId = int.Parse(objStrArr[0]);
            kScriptEffectInfo._m_pMapPos = new DLMapPos(int.Parse(objStrArr[1]), int.Parse(objStrArr[2]));
        }
        catch (Exception )
        {
            Debug.LogError("效果配置错误 - TutorialEffectPutActorBuilding example: enum:BuildingActorID:pos.x:pos.z Error Str: " + _str);
        }
        return kScriptEffectInfo;
    }
}
