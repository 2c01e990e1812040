/*
 * Holds the equitable arena type whose detail view a tutorial step opens, parsed by enum name. The
 * effect type it reports is OPEN_EQUIT_TYPE_DETAIL.
 */
using UnityEngine;
using System;

/// <summary>
/// 引导开启公平竞技详情
/// </summary>
public class WCGTutorialEffectTutorialOpenEquitArenaTypeDetail : _AWCGTutorialEffectInfo
{
    private EWCGEquitableArenaType _m_eEquitableArenaType;

    protected WCGTutorialEffectTutorialOpenEquitArenaTypeDetail()
    {
    }

    public EWCGEquitableArenaType equitableArenaType
    {
        get 
        {
            return _m_eEquitableArenaType;
        }
    }

    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.OPEN_EQUIT_TYPE_DETAIL;
        }
    }
    public static new WCGTutorialEffectTutorialOpenEquitArenaTypeDetail readVariable(string _str)
    {
        // Null or empty input is rejected before any object is created.
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialOpenEquitArenaTypeDetail example: enum:EWCGEquitableArenaType， Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectTutorialOpenEquitArenaTypeDetail stInfo = new WCGTutorialEffectTutorialOpenEquitArenaTypeDetail();

        try
        {
            // The whole string is one EWCGEquitableArenaType name, matched ignoring case;
            // Enum.Parse also accepts the member's numeric value. An unknown name is logged and
            // null is returned, so no object with a default arena type escapes.
            stInfo._m_eEquitableArenaType = (EWCGEquitableArenaType)System.Enum.Parse(typeof(EWCGEquitableArenaType), _str, true);
            return stInfo;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - WCGTutorialEffectTutorialOpenEquitArenaTypeDetail example: enum:EWCGEquitableArenaType， Error Str: " + _str);
        }

        return null;
    }

}
