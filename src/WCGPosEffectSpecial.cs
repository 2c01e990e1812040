/*
 * Reads one EWCGPosEffectSpecialType name, ignoring case, from the whole parameter text. An
 * unknown name throws from Enum.Parse rather than returning null.
 */
using System;

public class WCGPosEffectSpecial : _AWCGPosEffectInfo
{
    #region public field self

    private EWCGPosEffectSpecialType _m_ePosEffectSpecialType;

    #endregion

    #region constructor

    public WCGPosEffectSpecial()
    {
    }

    #endregion

    #region public funtion

    public EWCGPosEffectSpecialType PosEffectSpecialType
    {
        get { return _m_ePosEffectSpecialType; }
    }

    public override EWCGPosEffectType effectType
    {
        get { return EWCGPosEffectType.SPECIAL; }
    }

    public static WCGPosEffectSpecial readVariable(string _str)
    {
        // The text is not split, so any extra ':' field makes the whole string an unknown name.
        WCGPosEffectSpecial _posEffect = new WCGPosEffectSpecial
        {
            _m_ePosEffectSpecialType = (EWCGPosEffectSpecialType) Enum.Parse(typeof (EWCGPosEffectSpecialType),
                _str, true)
        };
        return _posEffect;
    }

    #endregion
}
