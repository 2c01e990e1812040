/*
 * Reads a tutorial effect holding one remote-effect id, taken from the whole text as a long.
 */
using System;

/// <summary>
/// 使用了远程逻辑
/// </summary>
public class WCGTutorialEffectClientUseRemoteEffect : _AWCGTutorialEffectInfo
{
    private long _m_lRemoteEffectID;

    protected WCGTutorialEffectClientUseRemoteEffect()
    {

    }

    public long RemoteEffectID { get { return _m_lRemoteEffectID; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.C_USE_R_EFF; } }

    public static WCGTutorialEffectClientUseRemoteEffect readVariable(string _str)
    {
        try
        {
            WCGTutorialEffectClientUseRemoteEffect __variable = new WCGTutorialEffectClientUseRemoteEffect();
            // Empty, non-numeric or out-of-range text makes long.Parse throw; the catch logs it
            // and the method returns null.
            __variable._m_lRemoteEffectID = long.Parse(_str);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("效果配置错误 - WCGTutorialEffectClientUseRemoteEffect example: enum:_m_lRemoteEffectID， Error Str: " + _str);
            return null;
        }
    }
}
