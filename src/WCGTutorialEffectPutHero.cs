/*
 * Holds a hero ID and a map cell for a tutorial step that moves a hero, parsed from a
 * colon-separated string by readVariable. The effect type it reports is always PUT_HERO.
 */
using UnityEngine;
using System;

/// <summary>
/// C_PUT_HERO 让地方身边的特定英雄到指定位置
/// </summary>
public class WCGTutorialEffectPutHero : _AWCGTutorialEffectInfo
{
    private int _m_iHeroId;
    private DLMapPos _m_pMapPos;
    private int _m_iLevel;

    protected WCGTutorialEffectPutHero()
    {

    }

    public int HeroID
    {
        get 
        {
            return _m_iHeroId;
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
            return EWCGTutorialEffectType.PUT_HERO;
        }
    }


    public static new WCGTutorialEffectPutHero readVariable(string _str)
    {
        WCGTutorialEffectPutHero kScriptEffectInfo = new WCGTutorialEffectPutHero();
        string[] objStrArr = _str.Split(':');
        // Hero ID, x and z are required; shorter input returns null, and fields past the third are
        // ignored.
        if (objStrArr.Length < 3)
        {
            Debug.LogError("效果配置错误 - TutorialPutHero example: enum:HeroID:pos.x:pos.z Error Str: " + _str);
            return null;
        }
        try
        {
            // For "3001:8:9" the hero is 3001 at (8,9). On a parse failure the error is logged and
            // the object is still returned, with fields parsed before the failure kept.
            kScriptEffectInfo._m_iHeroId = int.Parse(objStrArr[0]);
            kScriptEffectInfo._m_pMapPos = new DLMapPos(int.Parse(objStrArr[1]), int.Parse(objStrArr[2]));
        }
        catch (Exception)
        {
            Debug.LogError("效果配置错误 - TutorialPutHero example: enum:HeroID:pos.x:pos.z Error Str: " + _str);
        }
        return kScriptEffectInfo; 
    }
}
