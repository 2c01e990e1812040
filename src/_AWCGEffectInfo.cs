/*
 * Turns an effect type and info string into an effect object through one reader function
 * registered with regReadFunc. Each registration replaces the previous reader, and until one is
 * set readEffectInfo returns null.
 */
using System;

[Serializable]
public abstract class _AWCGEffectInfo
{
    public abstract EWCGEffectType effectType { get; }

    private static Func<EWCGEffectType, string, _AWCGEffectInfo> _g_fReadEffectInfoFunc;
    public static void regReadFunc(Func<EWCGEffectType, string, _AWCGEffectInfo> _readFunc)
    {
        _g_fReadEffectInfoFunc = _readFunc;
    }
    public static _AWCGEffectInfo readEffectInfo(EWCGEffectType _effectType, string _infoStr)
    {
        if (null == _g_fReadEffectInfoFunc)
        {
            return null;
        }
        return _g_fReadEffectInfoFunc(_effectType, _infoStr);
    }
}
