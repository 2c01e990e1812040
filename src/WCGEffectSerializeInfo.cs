/*
 * Stores one effect entry as an effect type, a target type and a raw info string read from
 * colon-separated text, and builds the effect object from that string on first use. readEffect and
 * readEffectList create instances from text. effectInfo then passes effect_type and
 * effect_info_str to _AWCGEffectInfo.readEffectInfo, so a reader must be registered there before
 * first access. Only the three public fields are serialized; the cached object is NonSerialized.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WCGEffectSerializeInfo
{
    public EWCGEffectType           effect_type;
    public EWCGEffectTargetType     target_type;
    public string                   effect_info_str;

    [NonSerialized]
    private bool                    _m_bHasInit = false;
    [NonSerialized]
    private _AWCGEffectInfo         _m_eiEffectInfo = null;

    /// <summary>
    /// Reads and caches the effect object on first access, and throws when the reader returns null,
    /// which includes the case where no reader has been registered.
    /// </summary>
    public _AWCGEffectInfo effectInfo
    {
        get
        {
            if (!_m_bHasInit)
            {
                // The flag is set before reading, so the reader runs at most once per instance.
                _m_bHasInit         = true;
                _m_eiEffectInfo     = _AWCGEffectInfo.readEffectInfo(effect_type, effect_info_str);
                if (null == _m_eiEffectInfo)
                {
                    throw new Exception("效果没有读取成功: " + effect_type + ":" + effect_info_str);
                }
            }
            return _m_eiEffectInfo;
        }
    }

    public static WCGEffectSerializeInfo readEffect(string _str)
    {
        // The limit of 3 keeps any further colons in the info part: "A:B:x:y" gives types A and B
        // and info "x:y". Type names are matched ignoring case, and an unknown name makes
        // Enum.Parse throw.
        string[] splits = _str.Split(new char[]{':'}, 3);
        if (splits.Length < 3)
        {
            return null;
        }
        return new WCGEffectSerializeInfo()
        {
            effect_type = (EWCGEffectType)Enum.Parse(typeof(EWCGEffectType), splits[0], true),
            target_type = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), splits[1], true),
            effect_info_str = splits[2]
        };
    }

    public static List<WCGEffectSerializeInfo> readEffectList(string _str)
    {
        List<WCGEffectSerializeInfo> rec = new List<WCGEffectSerializeInfo>();
        // Entries are split on ';'. An entry with fewer than three colon parts, such as the empty
        // one after a trailing ';', is skipped, but a bad type name throws and the whole list is
        // lost.
        string[] splits1 = _str.Split(new char[] {';'});
        for (int loop1 = 0; loop1 < splits1.Length; loop1++)
        {
            string _subStr = splits1[loop1];
            string[] splits2 = _subStr.Split(new char[] { ':' }, 3);
            if (splits2.Length < 3)
            {
                continue;
            }
            WCGEffectSerializeInfo newInfo = new WCGEffectSerializeInfo();
            newInfo.effect_type = (EWCGEffectType)Enum.Parse(typeof(EWCGEffectType), splits2[0], true);
            newInfo.target_type = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), splits2[1], true);
            newInfo.effect_info_str = splits2[2];
            rec.Add(newInfo);
        }
        return rec;
    }
}
