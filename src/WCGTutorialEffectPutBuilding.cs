/*
 * Holds a tutorial effect that names a building actor and a map cell, parsed from a
 * colon-separated string by readVariable and read through getters. The effect type it reports is
 * always PUT_BUILDING.
 */
using UnityEngine;
using System;

/// <summary>
/// C_PUT_BUILDING 让地方特定建筑：
/// </summary>
public class WCGTutorialEffectPutBuilding : _AWCGTutorialEffectInfo
{
    private int _m_iActorId;
    private DLMapPos _m_pMapPos;

    protected WCGTutorialEffectPutBuilding()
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
            return EWCGTutorialEffectType.PUT_BUILDING;
        }
    }



    public static new WCGTutorialEffectPutBuilding readVariable(string _str)
    {
        WCGTutorialEffectPutBuilding kScriptEffectInfo = new WCGTutorialEffectPutBuilding();
        string[] objStrArr = _str.Split(':');
        // Actor ID, x and z are all required; shorter input returns null, and extra fields are
        // ignored.
        if (objStrArr.Length < 3)
        {
            Debug.LogError("效果配置错误 - TutorialEffectPutBuilding example: enum:BuildingActorID:pos.x:pos.z Error Str: " + _str);
            return null;
        }
        try
        {
            // For "20:5:6" the actor is 20 at (5,6). A field that fails to parse is logged, and
            // the object is returned with the fields parsed up to that point.
            kScriptEffectInfo._m_iActorId = int.Parse(objStrArr[0]);
            kScriptEffectInfo._m_pMapPos = new DLMapPos(int.Parse(objStrArr[1]), int.Parse(objStrArr[2]));
        }
        catch (Exception )
        {
            Debug.LogError("效果配置错误 - TutorialEffectPutBuilding example: enum:BuildingActorID:pos.x:pos.z Error Str: " + _str);
        }
        return kScriptEffectInfo;
    }
}
