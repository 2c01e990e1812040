/*
 * Holds one position effect in serializable form, an effect type plus its raw parameter text, and
 * builds the typed effect on first use. readEffect and readEffectList create instances from
 * "TYPE:params" text, splitting at the first ':'. The effectInfo getter later passes the parameter
 * text to _AWCGPosEffectInfo.readEffectInfo, which picks the concrete parser by type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class WCGPosEffectSerializeInfo
{
    #region public field

    /// <summary>
    /// 效果类型
    /// </summary>
    public EWCGPosEffectType effect_type;

    /// <summary>
    /// 具体信息
    /// </summary>
    public string effect_info_str;

    #endregion

    #region [NonSerialized]

    /// <summary>
    /// Not serialized, so a deserialized copy starts unparsed and rebuilds its effect from the two
    /// public fields.
    /// </summary>
    [NonSerialized] private bool _m_bHasInit;
    [NonSerialized] private _AWCGPosEffectInfo _m_eiEffectInfo;

    #endregion

    #region constructor

    public WCGPosEffectSerializeInfo()
    {
    }

    #endregion

    #region public funtion

    public _AWCGPosEffectInfo effectInfo
    {
        get
        {
            if (!_m_bHasInit)
            {
                // The flag is set before parsing, so a null result throws on the first read only;
                // later reads return the stored null.
                _m_bHasInit = true;
                _m_eiEffectInfo = _AWCGPosEffectInfo.readEffectInfo(effect_type, effect_info_str);
                if (_m_eiEffectInfo == null)
                    throw new Exception("效果没有读取成功: "+effect_type+":"+effect_info_str);
            }
            return _m_eiEffectInfo;
        }
    }

    public static WCGPosEffectSerializeInfo readEffect(string _str)
    {
        int _separatorIndex = _str.IndexOf(':');
        // Returns null when ':' is missing (-1) or first (0), since either case leaves no type
        // name.
        if (0 >= _separatorIndex)
            return null;
        WCGPosEffectSerializeInfo _recInfo = new WCGPosEffectSerializeInfo();
        string _effectType = _str.Substring(0, _separatorIndex);
        // The match ignores case, and an unknown type name throws from Enum.Parse.
        _recInfo.effect_type = (EWCGPosEffectType) Enum.Parse(typeof (EWCGPosEffectType), _effectType, true);
        // Example: "summon:x:1001:3" gives type SUMMON with parameter text "x:1001:3".
        _recInfo.effect_info_str = _str.Substring(_separatorIndex + 1);

        return _recInfo;
    }

    public static List<WCGPosEffectSerializeInfo> readEffectList(string _str)
    {
        var _recList = new List<WCGPosEffectSerializeInfo>();

        string[] _subStrArray = _str.Split(';');
        foreach (string _strItem in _subStrArray)
        {
            // The limit of 2 splits only at the first ':', so the parameter text keeps its own
            // colons.
            string[] _strSubArr = _strItem.Split(new char[] {':'}, 2);

            // Entries without any ':' are skipped silently, including the empty entry after a
            // trailing ';'.
            if (_strSubArr.Length < 2)
            {
                continue;
            }
            else
            {
                var _recInfo = new WCGPosEffectSerializeInfo();
                _recInfo.effect_type = (EWCGPosEffectType)Enum.Parse(typeof(EWCGPosEffectType), _strSubArr[0], true);
                _recInfo.effect_info_str = _strSubArr[1];
                _recList.Add(_recInfo);
            }
        }
        
        return _recList;
    }

    #endregion
}
