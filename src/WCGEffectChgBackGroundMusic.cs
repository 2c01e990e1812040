/*
 * Turns the whole entry string, without splitting it, into a long music index held by an effect
 * object. Unlike most parsers here, a malformed string is only logged, and the object is still
 * returned with index 0.
 */
using System;

public class WCGEffectChgBackGroundMusic : _AWCGEffectInfo
{
    private long _m_lTargetMusicIndex;

    public long TargetMusicIndex
    {
        get {
            return _m_lTargetMusicIndex;
        }
    }

    public override EWCGEffectType effectType
    {
        get { return EWCGEffectType.CHG_BK_MUSIC; }
    }

    public static WCGEffectChgBackGroundMusic readVariable(string _str) {
        WCGEffectChgBackGroundMusic effectObj = new WCGEffectChgBackGroundMusic();

        try
        {
            effectObj._m_lTargetMusicIndex = long.Parse(_str);
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("Error Format for WCGEffectChgBackGroundMusic -  example: long.... Error Str: " + _str);
        }
        return effectObj;
    }
}
