/*
 * Holds a building actor ID and a map cell for a tutorial step, parsed by readVariable from a
 * colon-separated string and read through getters. The effect type it reports is always
 * PUT_HERO_BUILDING.
 */
using UnityEngine;
using System;

/// <summary>
/// C_PUT_HERO_BUILDING 让地方身边的特定建筑到指定位置
/// </summary>
public class WCGTutorialEffectPutHeroBuilding : _AWCGTutorialEffectInfo
{
    private int _m_iActorId;
    private DLMapPos _m_pMapPos;

    protected WCGTutorialEffectPutHeroBuilding()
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
            return EWCGTutorialEffectType.PUT_HERO_BUILDING;
        }
    }


    public static new WCGTutorialEffectPutHeroBuilding readVariable(string _str)
    {
        WCGTutorialEffectPutHeroBuilding kScriptEffectInfo = new WCGTutorialEffectPutHeroBuilding();
        string[] objStrArr = _str.Split(':');
        // Three fields (actor ID, x, z) are required; shorter input returns null, and fields past
        // the third are ignored.
        if (objStrArr.Length < 3)
        {
            Debug.LogError("效果配置错误 - TutorialEffectPutHeroBuilding example: enum:BuildingActorID:pos.x:pos.z Error Str: " + _str);
            return null;
        }
        try
        {
            // For "45:0:12" the actor is 45 at (0,12). A failed field is logged, and the object is
            // still returned with whatever was parsed before it.
            kScriptEffectInfo._m_iActorId = int.Parse(objStrArr[0]);
            kScriptEffectInfo._m_pMapPos = new DLMapPos(int.Parse(objStrArr[1]), int.Parse(objStrArr[2]));
        }
        catch(Exception )
        {
            Debug.LogError("效果配置错误 - TutorialEffectPutHeroBuilding example: enum:BuildingActorID:pos.x:pos.z Error Str: " + _str);
        }
        return kScriptEffectInfo;
    }
}
