/*
 * Turns configuration text of the form "TYPE@details" into formula variables. readVariable splits
 * off the type name before the first '@', and readVariablList does the same for several entries
 * joined by '*'. Each resulting WCGTeamVariableObj keeps only the enum and the raw remainder. The
 * remainder is parsed on the first read of variableInfo, which passes it to
 * _AWCGBasicTeamVariableObj.readVariable; that picks one of the typed classes below. Each typed
 * class parses its own part, which is either a single enum name, an integer, nothing, or two
 * '@'-separated fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Only variableType and infoStr are meant to travel through serialization; the two private cache
/// fields are excluded with NonSerialized.
/// </summary>
[System.Serializable]
public class WCGTeamVariableObj
{
    /// <summary>
    /// 计算公式类型
    /// </summary>
    public EWCGTeamVariableType variableType;
    /// <summary>
    /// 从服务器接收的字符串说明
    /// </summary>
    public string infoStr;


    ///
    /// 此段为非必要的数据部分
    /// 为优化处理 所有从Info读取s出的数据都将保存
    /// <summary>
    /// 是否已经读取过了信息
    /// </summary>
    [NonSerialized]
    private bool _m_bInit = false;

    /// <summary>
    /// 从Str读出的信息
    /// </summary>
    [NonSerialized]
    private _AWCGBasicTeamVariableObj _m_cVariableInfo;

    /// <summary>
    /// 此公式读出的具体数据对象
    /// </summary>
    public _AWCGBasicTeamVariableObj variableInfo
    {
        // Parses infoStr at most once per instance and hands back the cached typed object on every
        // later read.
        get
        {
            // The guard is the flag, not a null check on the cache, so a null result from a failed
            // parse is kept and never retried; later reads return null without logging again.
            if (!_m_bInit)
            {
                // The flag is set before parsing, so if a reader throws instead of returning null
                // (for example int.Parse in the NUM or RND reader on text like "abc"), the
                // exception leaves this getter with the flag already true, and every later read
                // returns the still-null cache.
                _m_bInit = true;
                // Example: variableType NUM with infoStr "5" goes to
                // WCGTeamVariableNum.readVariable and yields an object whose Value is 5.
                _m_cVariableInfo = _AWCGBasicTeamVariableObj.readVariable(variableType, infoStr);
                if (_m_cVariableInfo == null)
                {
                    UnityEngine.Debug.LogError("计算公式数据读取失败:" + variableType + ":" + infoStr);
                }
                // The raw text is dropped after the first parse, whether it succeeded or not, so
                // infoStr can no longer be used to re-read or inspect the source once variableInfo
                // has been touched.
                infoStr = string.Empty;
            }

            return _m_cVariableInfo;
        }
    }

    /// <summary>
    /// 读变量数字
    /// </summary>
    public static WCGTeamVariableObj readVariable(string _str)
    {
        // IndexOf gives -1 when there is no '@' and 0 when the text starts with '@'; the check
        // rejects both, so the type name before '@' must be at least one character long.
        int index = _str.IndexOf('@');
        if (0 >= index)
        {
            return null;
        }

        string type = _str.Substring(0, index);
        // The match is case-insensitive, so "num" and "NUM" both give NUM; an unknown name makes
        // Enum.Parse throw, and nothing in this method catches it.
        EWCGTeamVariableType eType = (EWCGTeamVariableType)System.Enum.Parse(typeof(EWCGTeamVariableType), type, true);
        // Everything after the first '@' is kept, including further '@' signs, so
        // "spe_group_pro@3@X" stores "3@X" for the typed reader to split later.
        string infoStr = _str.Substring(index + 1);

        // NONE is treated like malformed text: no object is built for it.
        if (eType == EWCGTeamVariableType.NONE)
        {
            return null;
        }

        // Only the type and the raw text are stored; the details are not checked here, so bad
        // details only show up later when variableInfo is read.
        WCGTeamVariableObj __info = new WCGTeamVariableObj
        {
            variableType = eType,
            infoStr = infoStr
        };
        return __info;
    }

    /// <summary>
    /// 读入一个字符串
    /// </summary>
    public static List<WCGTeamVariableObj> readVariablList(string _str)
    {
        // Collects one entry per '*'-separated segment, in input order.
        List<WCGTeamVariableObj> _variable = new List<WCGTeamVariableObj>();

        // 一次支持读入多个状态
        string[] estatesStrs = _str.Split('*');
        // Example: "num@5*rnd@100" splits into two segments and yields two entries, NUM with "5"
        // and RND with "100".
        for (int i = 0; i < estatesStrs.Length; ++i)
        {
            string _estatesStr = estatesStrs[i];

            int index = _estatesStr.IndexOf('@');
            // A single bad segment discards the whole list, and the method returns null rather
            // than the entries parsed so far; an empty segment, as from a trailing '*' in
            // "num@5*", has no '@' and so also makes the whole call return null.
            if (0 >= index)
            {
                return null;
            }

            string type = _estatesStr.Substring(0, index);
            // As in readVariable, an unknown type name throws out of this method instead of
            // returning null.
            EWCGTeamVariableType eType = (EWCGTeamVariableType)System.Enum.Parse(typeof(EWCGTeamVariableType), type, true);
            string infoStr = _estatesStr.Substring(index + 1);

            // A NONE segment also throws away every entry already collected.
            if (eType == EWCGTeamVariableType.NONE)
            {
                return null;
            }

            WCGTeamVariableObj __info = new WCGTeamVariableObj();
            __info.variableType = eType;
            __info.infoStr = infoStr;
            _variable.Add(__info);
        }

        // A non-null result always holds at least one entry, because Split yields at least one
        // segment and every segment had to pass the checks above.
        return _variable;
    }
}

/// <summary>
/// 全阵营队伍数量
/// </summary>
public class WCGTeamVariableAllCampTeamNum : _AWCGBasicTeamVariableObj
{
    /// <summary>
    /// Protected, so outside code cannot use new and goes through readVariable instead.
    /// </summary>
    protected WCGTeamVariableAllCampTeamNum()
    {

    }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.ALL_TEAM_NUM; } }

    /// <summary>
    /// The details text is ignored entirely: any string, including an empty one, yields a fresh
    /// instance with no parameters.
    /// </summary>
    public static WCGTeamVariableAllCampTeamNum readVariable(string _str)
    {
        WCGTeamVariableAllCampTeamNum __variable = new WCGTeamVariableAllCampTeamNum();
        return __variable;
    }
}

/// <summary>
/// 全阵营队伍里指定的RES属性值
/// </summary>
public class WCGTeamVariableAllCampValue : _AWCGBasicTeamVariableObj
{
    private EWCGTeamValueType _m_eValueType;

    protected WCGTeamVariableAllCampValue()
    {

    }

    public EWCGTeamValueType ValueType { get { return _m_eValueType; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.ALL_CAMP_VALUE; } }

    /// <summary>
    /// The details text must be a single EWCGTeamValueType name, matched case-insensitively; if it
    /// is not, the reader logs and returns null, never a half-filled object.
    /// </summary>
    public static WCGTeamVariableAllCampValue readVariable(string _str)
    {
        WCGTeamVariableAllCampValue __variable = new WCGTeamVariableAllCampValue();

        try
        {
            // Enum.Parse throws on an unknown name and on null or empty text; the catch below
            // turns each of these into a logged null.
            __variable._m_eValueType = (EWCGTeamValueType)System.Enum.Parse(typeof(EWCGTeamValueType), _str, true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Value example: enum:value_type Error Str: " + _str);
            return null;
        }
    }
}

/// <summary>
/// 全阵营队伍里指定的RES属性值
/// </summary>
public class WCGTeamVariableAllTeamValue : _AWCGBasicTeamVariableObj
{
    private EWCGTeamValueType _m_eValueType;

    protected WCGTeamVariableAllTeamValue()
    {

    }

    public EWCGTeamValueType ValueType { get { return _m_eValueType; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.ALL_TEAM_VALUE; } }

    public static WCGTeamVariableAllTeamValue readVariable(string _str)
    {
        WCGTeamVariableAllTeamValue __variable = new WCGTeamVariableAllTeamValue();

        try
        {
            // Same parsing as WCGTeamVariableAllCampValue; the two classes differ only in the
            // variableType they report.
            __variable._m_eValueType = (EWCGTeamValueType)System.Enum.Parse(typeof(EWCGTeamValueType), _str, true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Value example: enum:value_type Error Str: " + _str);
            return null;
        }
    }
}


/// <summary>
/// 全阵营队伍里指定的RES属性值
/// </summary>
public class WCGTeamVariableAvgCampValue : _AWCGBasicTeamVariableObj
{
    private EWCGTeamValueType _m_eValueType;

    protected WCGTeamVariableAvgCampValue()
    {

    }

    public EWCGTeamValueType ValueType { get { return _m_eValueType; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.AVG_CAMP_VALUE; } }

    public static WCGTeamVariableAvgCampValue readVariable(string _str)
    {
        WCGTeamVariableAvgCampValue __variable = new WCGTeamVariableAvgCampValue();

        try
        {
            // Same single-enum parse as the other value readers; an unknown or empty name logs and
            // gives null.
            __variable._m_eValueType = (EWCGTeamValueType)System.Enum.Parse(typeof(EWCGTeamValueType), _str, true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Value example: enum:value_type Error Str: " + _str);
            return null;
        }
    }
}

/// <summary>
/// 全阵营队伍里指定的RES属性值
/// </summary>
public class WCGTeamVariableAvgTeamValue : _AWCGBasicTeamVariableObj
{
    private EWCGTeamValueType _m_eValueType;

    protected WCGTeamVariableAvgTeamValue()
    {

    }

    public EWCGTeamValueType ValueType { get { return _m_eValueType; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.AVG_TEAM_VALUE; } }

    public static WCGTeamVariableAvgTeamValue readVariable(string _str)
    {
        WCGTeamVariableAvgTeamValue __variable = new WCGTeamVariableAvgTeamValue();

        try
        {
            // Same single-enum parse; only the reported variableType, AVG_TEAM_VALUE, tells this
            // class apart from the other value readers.
            __variable._m_eValueType = (EWCGTeamValueType)System.Enum.Parse(typeof(EWCGTeamValueType), _str, true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Value example: enum:value_type Error Str: " + _str);
            return null;
        }
    }
}

/// <summary>
/// Holds a camp id and a camp resource type, parsed from the details text "campId@resourceName".
/// </summary>
public class WCGTeamVariableCampRes : _AWCGBasicTeamVariableObj
{
    private int _m_lCampId;
    private EWCGCampResouceType _m_eResType;

    public WCGTeamVariableCampRes()
    {

    }

    public int campId { get { return _m_lCampId; } }

    public EWCGCampResouceType valueType { get { return _m_eResType; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.CAMP_RES; } }

    public static WCGTeamVariableCampRes readVariable(string _str)
    {
        WCGTeamVariableCampRes __variable = new WCGTeamVariableCampRes();

        string[] infos = _str.Split('@');
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Cost example: enum:gampid:ResvalueType Error Str: " + _str);
            return null;
        }

        try
        {
            // int.Parse rejects non-numeric or out-of-range ids, and Enum.Parse rejects unknown
            // names; both failures are caught and give null.
            __variable._m_lCampId = int.Parse(infos[0]);
            __variable._m_eResType = (EWCGCampResouceType)System.Enum.Parse(typeof(EWCGCampResouceType), infos[1], true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Cost example: enum:groupId:ResvalueType Error Str: " + _str);
            return null;
        }
    }
}

/// <summary>
/// 阵营隐形属性的类型
/// </summary>
public class WCGTeamVariableCampValue : _AWCGBasicTeamVariableObj
{
    private EWCGEffectTargetType _m_eTargetType;
    private EWCGCampPropertyType _m_eValueType;
    private int _m_iCampId;

    /// <summary>
    /// NONE stays as the target when the first field turns out to be a numeric camp id.
    /// </summary>
    protected WCGTeamVariableCampValue()
    {
        _m_eTargetType = EWCGEffectTargetType.NONE;
    }

    public EWCGEffectTargetType TargetType { get { return _m_eTargetType; } }

    public EWCGCampPropertyType ValueType { get { return _m_eValueType; } }

    public int CampID { get { return _m_iCampId; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.CAMP_PRO; } }

    public static WCGTeamVariableCampValue readVariable(string _str)
    {
        WCGTeamVariableCampValue __variable = new WCGTeamVariableCampValue();

        // The details have the form "campIdOrTarget@propertyName"; fewer than two '@' parts is
        // rejected before any parsing.
        string[] infos = _str.Split('@');
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Value example: enum@target@value_type Error Str: " + _str);
            return null;
        }

        try
        {
            int __campId = 0;
            // The integer test comes first, so "4@<property>" sets CampID 4 and leaves TargetType
            // NONE, while "<target name>@<property>" sets TargetType and leaves CampID 0. Text
            // that reads as a number is never tried as a target name.
            if (int.TryParse(infos[0], out __campId))
            {
                __variable._m_iCampId = __campId;
            }
            else
            {
                __variable._m_eTargetType = (EWCGEffectTargetType)System.Enum.Parse(typeof(EWCGEffectTargetType), infos[0], true);
            }
            // The property name is required in both cases; an unknown one drops the object even
            // when the first field was fine.
            __variable._m_eValueType = (EWCGCampPropertyType)System.Enum.Parse(typeof(EWCGCampPropertyType), infos[1], true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Value example: enum@target@value_type Error Str: " + _str);
            return null;
        }
    }

}


/// <summary>
/// 自身数值属性
/// </summary>
public class WCGTeamVariableNum : _AWCGBasicTeamVariableObj
{
    private int _m_value;

    protected WCGTeamVariableNum()
    {
        _m_value = 0;
    }

    public int Value         { get { return _m_value; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.NUM; } }

    public static WCGTeamVariableNum readVariable(string _str)
    {
        WCGTeamVariableNum __variable = new WCGTeamVariableNum();
        // int.Parse is not guarded here: empty, non-numeric or out-of-range text (for example
        // "3000000000") throws to the caller instead of returning null.
        __variable._m_value = int.Parse(_str);
        return __variable;
    }
}

/// <summary>
/// 自身全局随机数
/// </summary>
public class WCGTeamVariableRnd : _AWCGBasicTeamVariableObj
{
    private int _m_iMaxValue;

    protected WCGTeamVariableRnd()
    {
        _m_iMaxValue = 0;
    }

    public int maxValue { get { return _m_iMaxValue; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.RND; } }

    public static WCGTeamVariableRnd readVariable(string _str)
    {
        WCGTeamVariableRnd __variable = new WCGTeamVariableRnd();
        // Like WCGTeamVariableNum, a bad number throws rather than being logged.
        __variable._m_iMaxValue = int.Parse(_str);
        return __variable;
    }
}






/// <summary>
/// Holds a group id and a team property type, parsed from the details text "groupId@propertyName".
/// </summary>
public class WCGTeamVariableSpecialGroupPro : _AWCGBasicTeamVariableObj
{
    private int _m_lGroupId;
    private EWCGTeamPropertyType _m_eProType;

    public WCGTeamVariableSpecialGroupPro()
    {

    }

    public int groupId { get { return _m_lGroupId; } }

    public EWCGTeamPropertyType propertyType { get { return _m_eProType; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.SPE_GROUP_PRO; } }

    public static WCGTeamVariableSpecialGroupPro readVariable(string _str)
    {
        WCGTeamVariableSpecialGroupPro __variable = new WCGTeamVariableSpecialGroupPro();

        // Example: details "3@<property name>" split into "3" and the name; fewer than two parts
        // logs and returns null, and extra parts are ignored.
        string[] infos = _str.Split('@');
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Cost example: enum:groupId:proType Error Str: " + _str);
            return null;
        }

        try
        {
            // Either parse failing is caught, and the whole object is dropped in favour of null.
            __variable._m_lGroupId = int.Parse(infos[0]);
            __variable._m_eProType = (EWCGTeamPropertyType)System.Enum.Parse(typeof(EWCGTeamPropertyType), infos[1], true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Cost example: enum:groupId:proType Error Str: " + _str);
            return null;
        }
    }
}

/// <summary>
/// Holds a group id and a team value type, parsed from the details text "groupId@valueName".
/// </summary>
public class WCGTeamVariableSpecialGroupValue : _AWCGBasicTeamVariableObj
{
    private int _m_lGroupId;
    private EWCGTeamValueType _m_eValueType;

    public WCGTeamVariableSpecialGroupValue()
    {

    }

    public int groupId { get { return _m_lGroupId; } }

    public EWCGTeamValueType valueType { get { return _m_eValueType; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.SPE_GROUP_VALUE; } }

    public static WCGTeamVariableSpecialGroupValue readVariable(string _str)
    {
        WCGTeamVariableSpecialGroupValue __variable = new WCGTeamVariableSpecialGroupValue();

        // Splits on '@' as WCGTeamVariableSpecialGroupPro does, but reads the second field as an
        // EWCGTeamValueType name.
        string[] infos = _str.Split('@');
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Cost example: enum:groupId:valueType Error Str: " + _str);
            return null;
        }

        try
        {
            // A non-numeric id or an unknown value name is caught and gives null.
            __variable._m_lGroupId = int.Parse(infos[0]);
            __variable._m_eValueType = (EWCGTeamValueType)System.Enum.Parse(typeof(EWCGTeamValueType), infos[1], true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Cost example: enum:groupId:valueType Error Str: " + _str);
            return null;
        }
    }
}



/// <summary>
/// 选中队伍隐性属性变量
/// </summary>
public class WCGTeamVariableTeamPro : _AWCGBasicTeamVariableObj
{
    private EWCGTeamPropertyType _m_ePropertyType;

    protected WCGTeamVariableTeamPro()
    {
        // The NONE default is never seen by callers on failure, because a failed parse discards
        // the object.
        _m_ePropertyType = EWCGTeamPropertyType.NONE;
    }

    public EWCGTeamPropertyType PropertyType { get { return _m_ePropertyType; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.TEAM_PRO; } }

    public static WCGTeamVariableTeamPro readVariable(string _str)
    {
        WCGTeamVariableTeamPro __variable = new WCGTeamVariableTeamPro();

        try
        {
            // The whole details text must be one EWCGTeamPropertyType name, matched
            // case-insensitively.
            __variable._m_ePropertyType = (EWCGTeamPropertyType)System.Enum.Parse(typeof(EWCGTeamPropertyType), _str, true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Pro example: enum:target:property Error Str: " + _str);
            return null;
        }
    }
}



/// <summary>
/// 全局队伍指定属性
/// </summary>
public class WCGTeamVariableTeamRes : _AWCGBasicTeamVariableObj
{
    private int _m_lGroupId;
    private EWCGResouceType _m_eResType;

    public WCGTeamVariableTeamRes()
    {

    }

    public int groupId { get { return _m_lGroupId; } }

    public EWCGResouceType valueType { get { return _m_eResType; } }

    /// <summary>
    /// Reports SPE_GROUP_RES, and that is the case the base dispatcher routes to this class.
    /// </summary>
    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.SPE_GROUP_RES; } }

    public static WCGTeamVariableTeamRes readVariable(string _str)
    {
        WCGTeamVariableTeamRes __variable = new WCGTeamVariableTeamRes();

        // The details have the form "groupId@resourceName"; with fewer than two parts the reader
        // logs and returns null.
        string[] infos = _str.Split('@');
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Cost example: enum:groupId:ResvalueType Error Str: " + _str);
            return null;
        }

        try
        {
            // Either parse failing, whether the id or the EWCGResouceType name, is caught and
            // gives null.
            __variable._m_lGroupId = int.Parse(infos[0]);
            __variable._m_eResType = (EWCGResouceType)System.Enum.Parse(typeof(EWCGResouceType), infos[1], true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Cost example: enum:groupId:ResvalueType Error Str: " + _str);
            return null;
        }
    }
}

/// <summary>
/// 全局队伍里指定的RES属性值
/// </summary>
public class WCGTeamVariableTeamValue : _AWCGBasicTeamVariableObj
{
    private EWCGTeamValueType _m_eValueType;

    protected WCGTeamVariableTeamValue()
    {

    }

    public EWCGTeamValueType ValueType { get { return _m_eValueType; } }

    public override EWCGTeamVariableType variableType { get { return EWCGTeamVariableType.TEAM_VALUE; } }

    public static WCGTeamVariableTeamValue readVariable(string _str)
    {
        WCGTeamVariableTeamValue __variable = new WCGTeamVariableTeamValue();

        try
        {
            // Same single-enum parse as the other value readers, reporting TEAM_VALUE.
            __variable._m_eValueType = (EWCGTeamValueType)System.Enum.Parse(typeof(EWCGTeamValueType), _str, true);
            return __variable;
        }
        catch (System.Exception)
        {
            UnityEngine.Debug.LogError("高级公式配置错误 - Value example: enum:value_type Error Str: " + _str);
            return null;
        }
    }
}
