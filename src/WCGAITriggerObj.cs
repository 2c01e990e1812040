/*
 * Turns semicolon- and colon-delimited configuration text into typed trigger objects for two
 * families, AB triggers and AI triggers. WCGABTriggerObj.readTriggerList splits a list into
 * entries, takes the enum name before each entry's first colon and keeps the rest as a raw
 * payload. The triggerInfo getter later hands that payload to _AWCGBasicABTrigger.readABTrigger,
 * which picks the concrete class whose static read parses the remaining colon-separated fields.
 * Most read methods log an error and return null on bad input instead of throwing, so callers must
 * check for null. WCGCampPropertyModifier follows a similar split-and-skip pattern for property
 * lists, and WCGAITriggerObj routes AI payloads to readAITrigger.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the property entries parsed from one semicolon-separated string; marked Serializable so
/// the public list is saved with its owner.
/// </summary>
[Serializable]
public class WCGCampPropertyModifier
{
    /// <summary>
    /// Initialised inline, so a modifier from either the parameterless constructor or
    /// readPropertyModifier always has a non-null list to add to.
    /// </summary>
    public List<WCGCampPropertyInfoObj> propertyObjList =
        new List<WCGCampPropertyInfoObj>();

    public WCGCampPropertyModifier()
    {
    }

    /// <summary>
    /// Parses each ';' piece with WCGCampPropertyInfoObj.readPropertyInfoObj, passing _fieldName
    /// through unchanged. Pieces that come back null are dropped, so 'a;bad;b' yields a modifier
    /// with two entries. A string where every piece fails still returns a modifier with an empty
    /// list rather than null.
    /// </summary>
    public static WCGCampPropertyModifier readPropertyModifier(
        string _str,
        string _fieldName)
    {
        // Null or empty input is the only case that returns null, so callers must tell 'no
        // modifier' apart from 'modifier with no entries'.
        if (string.IsNullOrEmpty(_str))
        {
            return null;
        }

        var t_info = new WCGCampPropertyModifier();
        string[] t_value_array = _str.Split(';');
        foreach (string t_value in t_value_array)
        {
            WCGCampPropertyInfoObj t_property_obj =
                WCGCampPropertyInfoObj
                    .readPropertyInfoObj(t_value, _fieldName);
            if (null == t_property_obj)
            {
                continue;
            }

            t_info.propertyObjList.Add(t_property_obj);
        }

        return t_info;
    }
}

/// <summary>
/// AB trigger that carries a timer id and a delay in milliseconds, read from a payload of the form
/// id:delay.
/// </summary>
public class WCGABTriggeStartTimer : _AWCGBasicABTrigger
{
    /// <summary>
    /// Stored as long but filled through int.Parse, so only ids that fit in an int can be
    /// configured; a larger number throws inside read and makes it return null.
    /// </summary>
    private long _m_lTimerAiId = 0;
    private int _m_iDelayMs = 0;

    public WCGABTriggeStartTimer()
    {
    }

    public long TimerID
    {
        get
        {
            return _m_lTimerAiId;
        }
    }

    public int DelayMS
    {
        get
        {
            return _m_iDelayMs;
        }
    }

    public override EWCGABTriggerType triggerType
    {
        get
        {
            return EWCGABTriggerType.START_TIMER;
        }
    }

    /// <summary>
    /// The payload arrives without the enum prefix, because readTriggerList strips it. So '12:500'
    /// gives TimerID 12 and DelayMS 500, and any fields past the second are ignored.
    /// </summary>
    public static WCGABTriggeStartTimer read(string _infoStr)
    {
        var t_trigger = new WCGABTriggeStartTimer();
        string[] t_values = _infoStr.Split(':');
        // Fewer than two fields is logged and rejected before any parsing is attempted.
        if (t_values.Length < 2)
        {
            Debug.LogError("ab START_TIMER配置错误 正确配置: 枚举:对应的定时AB:指定时间");
            return null;
        }

        // Any parse failure, such as a non-numeric field or an out-of-range number, is caught, so
        // the trigger reads as null instead of throwing to the caller.
        try
        {
            t_trigger._m_lTimerAiId = int.Parse(t_values[0]);
            t_trigger._m_iDelayMs = int.Parse(t_values[1]);

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ab START_TIMER配置错误 正确配置: 枚举:对应的定时AB:指定时间");

            return null;
        }
    }
}

/// <summary>
/// AB trigger holding an index, a value and an optional formula group, read from
/// index:value(:formula).
/// </summary>
public class WCGABTriggerChgIndexValue : _AWCGBasicABTrigger
{
    private int _m_iIndex = 0;
    private int _m_iValue = 0;
    /// <summary>
    /// Stays null unless the payload has a third field.
    /// </summary>
    private WCGABVariableGroupObj _m_sValueVariable;

    public WCGABTriggerChgIndexValue()
    {
    }

    public int Index
    {
        get
        {
            return _m_iIndex;
        }
    }

    public int Value
    {
        get
        {
            return _m_iValue;
        }
    }

    public WCGABVariableGroupObj ValueVariable
    {
        get
        {
            return _m_sValueVariable;
        }
    }

    public override EWCGABTriggerType triggerType
    {
        get
        {
            return EWCGABTriggerType.CHG_AB_VALUE;
        }
    }

    /// <summary>
    /// For '3:10', Index is 3, Value is 10 and ValueVariable stays null. For '3:10:expr', the third
    /// field is passed to WCGABVariableGroupObj.readVariableGroup together with a message prefix
    /// string. A fourth or later field is ignored.
    /// </summary>
    public static WCGABTriggerChgIndexValue read(string _infoStr)
    {
        var t_trigger = new WCGABTriggerChgIndexValue();
        string[] t_values = _infoStr.Split(':');
        if (t_values.Length < 2)
        {
            Debug.LogError("ai chg_ai_value配置错误 正确配置: 枚举:下标索引:值");
            return null;
        }

        try
        {
            t_trigger._m_iIndex = int.Parse(t_values[0]);
            t_trigger._m_iValue = int.Parse(t_values[1]);
            if (t_values.Length > 2)
            {
                t_trigger._m_sValueVariable =
                    WCGABVariableGroupObj.readVariableGroup(
                        t_values[2],
                        "AB Trigger　Chg　Index高级公式错误：　");
            }

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai chg_ai_value配置错误 正确配置: 枚举:下标索引:值");

            return null;
        }
    }
}

/// <summary>
/// AB trigger whose payload is kept verbatim as text, with no splitting, so any colons inside the
/// message survive.
/// </summary>
public class WCGABTriggerPrint : _AWCGBasicABTrigger
{
    private string _m_sText;

    public WCGABTriggerPrint()
    {
    }

    public string text
    {
        get
        {
            return _m_sText;
        }
    }

    public override EWCGABTriggerType triggerType
    {
        get
        {
            return EWCGABTriggerType.PRINT;
        }
    }

    /// <summary>
    /// Cannot fail: whatever string is passed, including an empty one, becomes the text as is.
    /// </summary>
    public static WCGABTriggerPrint read(string _infoStr)
    {
        var t_effect = new WCGABTriggerPrint();
        t_effect._m_sText = _infoStr;

        return t_effect;
    }
}

/// <summary>
/// Same field layout and parsing as WCGABTriggerChgIndexValue, index:value(:formula); the reported
/// type SET_AB_V and the logged error text are the only differences between the two classes.
/// </summary>
public class WCGABTriggerSetIndexValue : _AWCGBasicABTrigger
{
    private int _m_iIndex = 0;
    private int _m_iValue = 0;
    private WCGABVariableGroupObj _m_sValueVariable;

    public WCGABTriggerSetIndexValue()
    {
    }

    public int Index
    {
        get
        {
            return _m_iIndex;
        }
    }

    public int Value
    {
        get
        {
            return _m_iValue;
        }
    }

    public WCGABVariableGroupObj ValueVariable
    {
        get
        {
            return _m_sValueVariable;
        }
    }

    public override EWCGABTriggerType triggerType
    {
        get
        {
            return EWCGABTriggerType.SET_AB_V;
        }
    }

    /// <summary>
    /// '0:5' gives Index 0 and Value 5; a missing second field is logged and returns null before
    /// parsing.
    /// </summary>
    public static WCGABTriggerSetIndexValue read(string _infoStr)
    {
        var t_trigger = new WCGABTriggerSetIndexValue();
        string[] t_values = _infoStr.Split(':');
        if (t_values.Length < 2)
        {
            Debug.LogError("ab set_ab_value配置错误 正确配置: 枚举:下标索引:值");
            return null;
        }

        try
        {
            t_trigger._m_iIndex = int.Parse(t_values[0]);
            t_trigger._m_iValue = int.Parse(t_values[1]);
            if (t_values.Length > 2)
            {
                t_trigger._m_sValueVariable =
                    WCGABVariableGroupObj.readVariableGroup(
                        t_values[2],
                        "AB Trigger　Chg　Index高级公式错误：　");
            }

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ab set_ab_value配置错误 正确配置: 枚举:下标索引:值");

            return null;
        }
    }
}

/// <summary>
/// Serialized pairing of a trigger type and its raw payload; the typed trigger is built lazily from
/// these two fields on first access to triggerInfo.
/// </summary>
[Serializable]
public class WCGABTriggerObj
{
    /// <summary>
    /// Set by readTriggerList from the name before the first colon; it selects which read method
    /// triggerInfo dispatches to.
    /// </summary>
    public EWCGABTriggerType triggerType;
    /// <summary>
    /// Everything after the entry's first colon, still colon-separated and unparsed until
    /// triggerInfo is first read.
    /// </summary>
    public string infoStr;

    /// <summary>
    /// NonSerialized, so a freshly deserialized object starts with _m_bInit false and parses its
    /// payload on first use.
    /// </summary>
    [NonSerialized]
    private bool _m_bInit;

    [NonSerialized]
    private _AWCGBasicABTrigger _m_cTriggerInfo;

    public WCGABTriggerObj()
    {
    }

    /// <summary>
    /// Parses only once: the flag is set before parsing, so a payload that fails is not retried,
    /// and later reads return the cached null without logging again.
    /// </summary>
    public _AWCGBasicABTrigger triggerInfo
    {
        get
        {
            if (!_m_bInit)
            {
                _m_bInit = true;
                _m_cTriggerInfo =
                    _AWCGBasicABTrigger
                        .readABTrigger(triggerType, infoStr);
                if (null == _m_cTriggerInfo)
                {
                    Debug.LogError(
                        "事件数据读取失败:" + triggerType + ":" +
                        infoStr);
                }

                // The raw payload is cleared after the single parse. After the first access
                // infoStr is empty, and only the parsed object (or null) remains.
                infoStr = string.Empty;
            }

            return _m_cTriggerInfo;
        }
    }

    /// <summary>
    /// Each ';' entry is split at its first colon only, so 'SET_AB_V:3:10' gives type SET_AB_V and
    /// payload '3:10', which the per-type read splits again. Nothing beyond the type name is parsed
    /// here, so payload errors surface later through triggerInfo.
    /// </summary>
    public static List<WCGABTriggerObj> readTriggerList(string _str)
    {
        var t_triggerList = new List<WCGABTriggerObj>();
        string[] t_strs = _str.Split(';');
        foreach (string t_str in t_strs)
        {
            int t_index = t_str.IndexOf(':');
            // An entry with no colon (-1) or an empty type name (0) rejects the whole list, not
            // just that entry. This includes an empty input string and a trailing ';', both of
            // which produce an empty entry.
            if (0 >= t_index)
            {
                return null;
            }

            string t_typeStr = t_str.Substring(0, t_index);
            // Enum.Parse ignores case but throws for a name that is not a member of
            // EWCGABTriggerType. That exception is not caught here and escapes readTriggerList.
            var t_type = (EWCGABTriggerType)Enum.Parse(
                typeof(EWCGABTriggerType),
                t_typeStr,
                true);
            string t_valueStr = t_str.Substring(t_index + 1);
            // An explicit NONE also rejects the whole list, discarding any entries already
            // collected.
            if (EWCGABTriggerType.NONE == t_type)
            {
                return null;
            }

            var t_info = new WCGABTriggerObj();
            t_info.triggerType = t_type;
            t_info.infoStr = t_valueStr;

            t_triggerList.Add(t_info);
        }

        return t_triggerList;
    }
}

/// <summary>
/// Base for all AB trigger kinds; each subclass reports its kind through triggerType and builds
/// itself with a static read.
/// </summary>
public abstract class _AWCGBasicABTrigger
{
    public abstract EWCGABTriggerType triggerType
    {
        get;
    }

    protected _AWCGBasicABTrigger()
    {
    }

    /// <summary>
    /// Dispatches a payload to the read method of the class matching _triggerType. NONE, and any
    /// enum value without a case, return null. The per-class reads also return null for bad
    /// payloads, so a null result does not say which case happened.
    /// </summary>
    public static _AWCGBasicABTrigger readABTrigger(
        EWCGABTriggerType _triggerType,
        string _infoStr)
    {
        switch (_triggerType)
        {
            case EWCGABTriggerType.NONE:
                return null;
            case EWCGABTriggerType.SET_AB_V:
                return WCGABTriggerSetIndexValue.read(_infoStr);
            case EWCGABTriggerType.CHG_AB_VALUE:
                return WCGABTriggerChgIndexValue.read(_infoStr);
            case EWCGABTriggerType.START_TIMER:
                return WCGABTriggeStartTimer.read(_infoStr);
            case EWCGABTriggerType.PRINT:
                return WCGABTriggerPrint.read(_infoStr);
        }

        return null;
    }
}

/// <summary>
/// AI-family counterpart of WCGABTriggeStartTimer, with the same id:delay layout and parsing
/// (including the int-range id), reporting EWCGAITriggerType.START_TIMER.
/// </summary>
public class WCGAITriggeStartTimer : _AWCGBasicAITrigger
{
    private long _m_lTimerAiId = 0;
    private int _m_iDelayMs = 0;

    public WCGAITriggeStartTimer()
    {
    }

    public long TimerID
    {
        get
        {
            return _m_lTimerAiId;
        }
    }

    public int DelayMS
    {
        get
        {
            return _m_iDelayMs;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.START_TIMER;
        }
    }

    public static WCGAITriggeStartTimer read(string _infoStr)
    {
        var t_trigger = new WCGAITriggeStartTimer();
        string[] t_values = _infoStr.Split(':');
        if (t_values.Length < 2)
        {
            Debug.LogError("ai START_TIMER配置错误 正确配置: 枚举:对应的定时AI:指定时间");
            return null;
        }

        try
        {
            t_trigger._m_lTimerAiId = int.Parse(t_values[0]);
            t_trigger._m_iDelayMs = int.Parse(t_values[1]);

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai START_TIMER配置错误 正确配置: 枚举:对应的定时AI:指定时间");

            return null;
        }
    }
}

/// <summary>
/// AI trigger carrying a camp resource type, a camp id, an amount and an optional formula group,
/// read from resType:campID:count(:formula).
/// </summary>
public class WCGAITriggerAddCampRes : _AWCGBasicAITrigger
{
    private EWCGCampResouceType _m_eResType;
    private int _m_lCampID;
    private long _m_lCount;
    private WCGVariableGroupObj _m_sExVariable;

    public WCGAITriggerAddCampRes()
    {
    }

    public EWCGCampResouceType ResType
    {
        get
        {
            return _m_eResType;
        }
    }

    public int CampID
    {
        get
        {
            return _m_lCampID;
        }
    }

    public long Count
    {
        get
        {
            return _m_lCount;
        }
    }

    public WCGVariableGroupObj ExVariable
    {
        get
        {
            return _m_sExVariable;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.ADD_CAMP_RES;
        }
    }

    /// <summary>
    /// Fields are taken in the order resType, campID, count. In a payload whose fields are a
    /// resource-type name, '2' and '100', CampID becomes 2 and Count 100. The resource-type name is
    /// matched case-insensitively, and an unknown name throws and is caught like the numeric
    /// failures.
    /// </summary>
    public static WCGAITriggerAddCampRes read(string _str)
    {
        var t_resInfo = new WCGAITriggerAddCampRes();
        string[] t_infos = _str.Split(':');
        // At least three fields are required; a fourth, if present, is the formula, and anything
        // after it is ignored.
        if (t_infos.Length < 3)
        {
            Debug.LogError(
                "效果配置错误 - DEL_CAMP_RES example: enum:campID:resType:cout(:exVariable) Error Str: " +
                _str);
            return null;
        }

        try
        {
            t_resInfo._m_eResType = (EWCGCampResouceType)Enum.Parse(
                typeof(EWCGCampResouceType),
                t_infos[0],
                true);
            t_resInfo._m_lCampID = int.Parse(t_infos[1]);
            // Count is parsed as long, unlike campID, so it accepts values beyond the int range.
            t_resInfo._m_lCount = long.Parse(t_infos[2]);
            if (t_infos.Length > 3)
            {
                t_resInfo._m_sExVariable = WCGVariableGroupObj
                    .readVariableGroup(
                        t_infos[3],
                        "_m_sExVariable 附加值高级公式错误： ");
            }

            return t_resInfo;
        }
        catch (Exception _e)
        {
            Debug.LogError(
                "效果配置错误 - DEL_CAMP_RES example: enum:campID:resType:cout(:exVariable) Error Str: " +
                _str);

            return null;
        }
    }
}

/// <summary>
/// AI trigger holding an actor id, a count and an optional formula group, read from
/// actorId:count(:formula).
/// </summary>
public class WCGAITriggerAddCard : _AWCGBasicAITrigger
{
    private long _m_lActorId = 0;
    private int _m_iCount = 0;
    private WCGVariableGroupObj _m_sValueVariable;

    public WCGAITriggerAddCard()
    {
    }

    public long actorId
    {
        get
        {
            return _m_lActorId;
        }
    }

    public int count
    {
        get
        {
            return _m_iCount;
        }
    }

    public WCGVariableGroupObj ValueVariable
    {
        get
        {
            return _m_sValueVariable;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.ADD_CARD;
        }
    }

    /// <summary>
    /// '1001:2' gives actorId 1001 and count 2. The actor id goes through long.Parse, so it may
    /// exceed the int range, while count must fit an int.
    /// </summary>
    public static WCGAITriggerAddCard read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerAddCard();
        string[] t_values = _infoStr.Split(':');
        if (t_values.Length < 2)
        {
            Debug.LogError("ai add_card配置错误 正确配置: 枚举:下标索引:值");
            return null;
        }

        try
        {
            t_trigger._m_lActorId = long.Parse(t_values[0]);
            t_trigger._m_iCount = int.Parse(t_values[1]);
            if (t_values.Length > 2)
            {
                t_trigger._m_sValueVariable =
                    WCGVariableGroupObj.readVariableGroup(
                        t_values[2],
                        "AI Trigger　Chg　Index高级公式错误：　");
            }

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai add_card配置错误 正确配置: 枚举:卡牌Id:数量");

            return null;
        }
    }
}

/// <summary>
/// AI trigger carrying only a count and an optional formula group, read from count(:formula).
/// </summary>
public class WCGAITriggerAddProduceCard : _AWCGBasicAITrigger
{
    private int _m_iCount = 0;
    private WCGVariableGroupObj _m_sValueVariable;

    public WCGAITriggerAddProduceCard()
    {
    }

    public int count
    {
        get
        {
            return _m_iCount;
        }
    }

    public WCGVariableGroupObj ValueVariable
    {
        get
        {
            return _m_sValueVariable;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.ADD_PRODUCE_CARD;
        }
    }

    /// <summary>
    /// '4' gives count 4 with no formula, and '4:expr' also sets ValueVariable. An empty payload
    /// fails in int.Parse and is caught, returning null.
    /// </summary>
    public static WCGAITriggerAddProduceCard read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerAddProduceCard();
        string[] t_values = _infoStr.Split(':');
        if (t_values.Length < 1)
        {
            Debug.LogError("ai add_produce_card配置错误 正确配置: 枚举:下标索引:值");
            return null;
        }

        try
        {
            t_trigger._m_iCount = int.Parse(t_values[0]);
            if (t_values.Length > 1)
            {
                t_trigger._m_sValueVariable =
                    WCGVariableGroupObj.readVariableGroup(
                        t_values[1],
                        "AI Trigger　Chg　Index高级公式错误：　");
            }

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai add_produce_card配置错误 正确配置: 枚举:卡牌Id:数量");

            return null;
        }
    }
}

/// <summary>
/// AI trigger naming one camp id, parsed from the entire payload.
/// </summary>
public class WCGAITriggerCampLose : _AWCGBasicAITrigger
{
    private int _m_iCampId = 0;

    public WCGAITriggerCampLose()
    {
    }

    public int CampID
    {
        get
        {
            return _m_iCampId;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.CAMP_LOSE;
        }
    }

    /// <summary>
    /// The whole payload must be a single integer. '3' gives CampID 3, while '3:1' or an empty
    /// string fails int.Parse and returns null after logging.
    /// </summary>
    public static WCGAITriggerCampLose read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerCampLose();
        try
        {
            t_trigger._m_iCampId = int.Parse(_infoStr);

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai camp_lose配置错误 正确配置:阵营id");
            return null;
        }
    }
}

/// <summary>
/// Same parsing as WCGAITriggerCampLose; only the reported type, CAMP_WIN, and the error text
/// differ.
/// </summary>
public class WCGAITriggerCampWin : _AWCGBasicAITrigger
{
    private int _m_iCampId = 0;

    public WCGAITriggerCampWin()
    {
    }

    public int CampID
    {
        get
        {
            return _m_iCampId;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.CAMP_WIN;
        }
    }

    public static WCGAITriggerCampWin read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerCampWin();
        try
        {
            t_trigger._m_iCampId = int.Parse(_infoStr);

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai camp_win配置错误 正确配置:阵营id");
            return null;
        }
    }
}

/// <summary>
/// AI trigger naming an AB id and a group id, read from abId:groupId.
/// </summary>
public class WCGAITriggerChgAB : _AWCGBasicAITrigger
{
    private int _m_iABId = 0;
    private int _m_lGroupID = 0;

    public WCGAITriggerChgAB()
    {
    }

    public int ABId
    {
        get
        {
            return _m_iABId;
        }
    }

    public int GroupID
    {
        get
        {
            return _m_lGroupID;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_AB;
        }
    }

    /// <summary>
    /// Splits into at most two parts, so '5:7' gives ABId 5 and GroupID 7, but '5:7:9' leaves '7:9'
    /// as the second part and int.Parse throws. There is no try/catch, so a malformed or one-field
    /// payload raises an exception to the caller instead of returning null.
    /// </summary>
    public static WCGAITriggerChgAB read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerChgAB();
        string[] t_values = _infoStr.Split(new char[] { ':' }, 2);
        t_trigger._m_iABId = int.Parse(t_values[0]);
        t_trigger._m_lGroupID = int.Parse(t_values[1]);

        return t_trigger;
    }
}

/// <summary>
/// AI trigger carrying an on/off state and a group id, read from state:groupId.
/// </summary>
public class WCGAITriggerChgABState : _AWCGBasicAITrigger
{
    private bool _m_bState;
    private int _m_lGroupID = 0;

    public WCGAITriggerChgABState()
    {
    }

    public bool State
    {
        get { return _m_bState; }
    }

    public int GroupID
    {
        get { return _m_lGroupID; }
    }

    public override EWCGAITriggerType triggerType
    {
        get { return EWCGAITriggerType.CHG_AB_STATE; }
    }

    /// <summary>
    /// bool.Parse accepts 'true' or 'false' in any case, so 'True:3' gives State true and GroupID
    /// 3. As in WCGAITriggerChgAB, parse errors and a missing second part are not caught here and
    /// propagate to the caller.
    /// </summary>
    public static WCGAITriggerChgABState read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerChgABState();
        string[] t_values = _infoStr.Split(new char[] { ':' }, 2);
        t_trigger._m_bState = bool.Parse(t_values[0]);
        t_trigger._m_lGroupID = int.Parse(t_values[1]);

        return t_trigger;
    }
}

/// <summary>
/// AI trigger with the index:value(:formula) layout, parsed the same way as
/// WCGAITriggerChgIndexValue but reporting CHG_ACTOR_V.
/// </summary>
public class WCGAITriggerChgActorValue : _AWCGBasicAITrigger
{
    private int _m_iIndex = 0;
    private int _m_iValue = 0;
    private WCGVariableGroupObj _m_sValueVariable;

    public WCGAITriggerChgActorValue()
    {
    }

    public int Index
    {
        get
        {
            return _m_iIndex;
        }
    }

    public int Value
    {
        get
        {
            return _m_iValue;
        }
    }

    public WCGVariableGroupObj ValueVariable
    {
        get
        {
            return _m_sValueVariable;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_ACTOR_V;
        }
    }

    public static WCGAITriggerChgActorValue read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerChgActorValue();
        string[] t_values = _infoStr.Split(':');
        if (t_values.Length < 2)
        {
            Debug.LogError("ai CHG_ACTOR_V配置错误 正确配置: 枚举:下标索引:值");
            return null;
        }

        try
        {
            t_trigger._m_iIndex = int.Parse(t_values[0]);
            t_trigger._m_iValue = int.Parse(t_values[1]);
            if (t_values.Length > 2)
            {
                t_trigger._m_sValueVariable =
                    WCGVariableGroupObj.readVariableGroup(
                        t_values[2],
                        "AI Trigger　Chg　Index高级公式错误：　");
            }

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai CHG_ACTOR_V配置错误 正确配置: 枚举:下标索引:值");

            return null;
        }
    }
}

/// <summary>
/// Same layout and parsing again, index:value(:formula), reporting CHG_BATTLE_V.
/// </summary>
public class WCGAITriggerChgBattleValue : _AWCGBasicAITrigger
{
    private int _m_iIndex = 0;
    private int _m_iValue = 0;
    private WCGVariableGroupObj _m_sValueVariable;

    public WCGAITriggerChgBattleValue()
    {
    }

    public int Index
    {
        get
        {
            return _m_iIndex;
        }
    }

    public int Value
    {
        get
        {
            return _m_iValue;
        }
    }

    public WCGVariableGroupObj ValueVariable
    {
        get
        {
            return _m_sValueVariable;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_BATTLE_V;
        }
    }

    public static WCGAITriggerChgBattleValue read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerChgBattleValue();
        string[] t_values = _infoStr.Split(':');
        if (t_values.Length < 2)
        {
            Debug.LogError("ai CHG_BATTLE_V配置错误 正确配置: 枚举:下标索引:值");
            return null;
        }

        try
        {
            t_trigger._m_iIndex = int.Parse(t_values[0]);
            t_trigger._m_iValue = int.Parse(t_values[1]);
            if (t_values.Length > 2)
            {
                t_trigger._m_sValueVariable =
                    WCGVariableGroupObj.readVariableGroup(
                        t_values[2],
                        "AI Trigger　Chg　Index高级公式错误：　");
            }

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai CHG_BATTLE_V配置错误 正确配置: 枚举:下标索引:值");

            return null;
        }
    }
}

/// <summary>
/// AI counterpart of WCGABTriggerChgIndexValue with the same layout; the formula field goes to
/// WCGVariableGroupObj.readVariableGroup instead of the AB variable-group reader.
/// </summary>
public class WCGAITriggerChgIndexValue : _AWCGBasicAITrigger
{
    private int _m_iIndex = 0;
    private int _m_iValue = 0;
    private WCGVariableGroupObj _m_sValueVariable;

    public WCGAITriggerChgIndexValue()
    {
    }

    public int Index
    {
        get
        {
            return _m_iIndex;
        }
    }

    public int Value
    {
        get
        {
            return _m_iValue;
        }
    }

    public WCGVariableGroupObj ValueVariable
    {
        get
        {
            return _m_sValueVariable;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_AI_V;
        }
    }

    public static WCGAITriggerChgIndexValue read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerChgIndexValue();
        string[] t_values = _infoStr.Split(':');
        if (t_values.Length < 2)
        {
            Debug.LogError("ai chg_ai_value配置错误 正确配置: 枚举:下标索引:值");
            return null;
        }

        try
        {
            t_trigger._m_iIndex = int.Parse(t_values[0]);
            t_trigger._m_iValue = int.Parse(t_values[1]);
            if (t_values.Length > 2)
            {
                t_trigger._m_sValueVariable =
                    WCGVariableGroupObj.readVariableGroup(
                        t_values[2],
                        "AI Trigger　Chg　Index高级公式错误：　");
            }

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai chg_ai_value配置错误 正确配置: 枚举:下标索引:值");

            return null;
        }
    }
}

/// <summary>
/// AI trigger aimed at one actor: like the index/value triggers but with a leading actor id, read
/// from actorId:index:value(:formula).
/// </summary>
public class WCGAITriggerChgSpActorValue : _AWCGBasicAITrigger
{
    private long _m_lActorId = 0;
    private int _m_iIndex = 0;
    private int _m_iValue = 0;
    private WCGVariableGroupObj _m_sValueVariable;

    public WCGAITriggerChgSpActorValue()
    {
    }

    public long actorId
    {
        get
        {
            return _m_lActorId;
        }
    }

    public int Index
    {
        get
        {
            return _m_iIndex;
        }
    }

    public int Value
    {
        get
        {
            return _m_iValue;
        }
    }

    public WCGVariableGroupObj ValueVariable
    {
        get
        {
            return _m_sValueVariable;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.CHG_SP_ACTOR_V;
        }
    }

    /// <summary>
    /// Three fields are required here. '1001:2:50' gives actorId 1001, Index 2 and Value 50, and a
    /// fourth field becomes the formula.
    /// </summary>
    public static WCGAITriggerChgSpActorValue read(string _infoStr)
    {
        var t_trigger = new WCGAITriggerChgSpActorValue();
        string[] t_values = _infoStr.Split(':');
        if (t_values.Length < 3)
        {
            Debug.LogError("ai CHG_SP_ACTOR_V配置错误 正确配置: 枚举:下标索引:值");
            return null;
        }

        try
        {
            t_trigger._m_lActorId = long.Parse(t_values[0]);
            t_trigger._m_iIndex = int.Parse(t_values[1]);
            t_trigger._m_iValue = int.Parse(t_values[2]);
            if (t_values.Length > 3)
            {
                t_trigger._m_sValueVariable =
                    WCGVariableGroupObj.readVariableGroup(
                        t_values[3],
                        "AI Trigger　Chg　Index高级公式错误：　");
            }

            return t_trigger;
        }
        catch (Exception _e)
        {
            Debug.LogError("ai CHG_SP_ACTOR_V配置错误 正确配置: 枚举:下标索引:值");

            return null;
        }
    }
}

/// <summary>
/// Mirror of WCGAITriggerAddCampRes with identical fields, parsing and error text; only
/// triggerType, DEL_CAMP_RES, differs.
/// </summary>
public class WCGAITriggerDelCampRes : _AWCGBasicAITrigger
{
    private EWCGCampResouceType _m_eResType;
    private int _m_lCampID;
    private long _m_lCount;
    private WCGVariableGroupObj _m_sExVariable;

    public WCGAITriggerDelCampRes()
    {
    }

    public EWCGCampResouceType ResType
    {
        get
        {
            return _m_eResType;
        }
    }

    public int CampID
    {
        get
        {
            return _m_lCampID;
        }
    }

    public long Count
    {
        get
        {
            return _m_lCount;
        }
    }

    public WCGVariableGroupObj ExVariable
    {
        get
        {
            return _m_sExVariable;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.DEL_CAMP_RES;
        }
    }

    public static WCGAITriggerDelCampRes read(string _str)
    {
        var t_resInfo = new WCGAITriggerDelCampRes();
        string[] t_infos = _str.Split(':');
        if (t_infos.Length < 3)
        {
            Debug.LogError(
                "效果配置错误 - DEL_CAMP_RES example: enum:campID:resType:cout(:exVariable) Error Str: " +
                _str);
            return null;
        }

        try
        {
            t_resInfo._m_eResType = (EWCGCampResouceType)Enum.Parse(
                typeof(EWCGCampResouceType),
                t_infos[0],
                true);
            t_resInfo._m_lCampID = int.Parse(t_infos[1]);
            t_resInfo._m_lCount = long.Parse(t_infos[2]);
            if (t_infos.Length > 3)
            {
                t_resInfo._m_sExVariable =
                    WCGVariableGroupObj.readVariableGroup(
                        t_infos[3],
                        "_m_sExVariable 附加值高级公式错误： ");
            }

            return t_resInfo;
        }
        catch (Exception _e)
        {
            Debug.LogError(
                "效果配置错误 - DEL_CAMP_RES example: enum:campID:resType:cout(:exVariable) Error Str: " +
                _str);

            return null;
        }
    }
}

/// <summary>
/// AI trigger that wraps a list of tutorial effects parsed from its whole payload.
/// </summary>
public class WCGAITriggerDoTutorialEffect : _AWCGBasicAITrigger
{
    private List<WCGTutorialEffectSerializeInfo> _m_lTutorialEffectList;

    public WCGAITriggerDoTutorialEffect()
    {
    }

    public List<WCGTutorialEffectSerializeInfo> tutorialEffectList
    {
        get
        {
            return _m_lTutorialEffectList;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.DO_TUTORIAL;
        }
    }

    /// <summary>
    /// A null or empty payload is logged and returns null before parsing. Otherwise the entire
    /// string goes to WCGTutorialEffectSerializeInfo.readEffectList, and any exception it throws is
    /// caught, logged with the payload and turned into null.
    /// </summary>
    public static WCGAITriggerDoTutorialEffect read(string _str)
    {
        if (string.IsNullOrEmpty(_str))
        {
            Debug.LogError(
                "效果配置错误 - WCGAITriggerDoTutorialEffect example: 枚举:tutorial effect字符串， Error Str: " +
                _str);
            return null;
        }

        try
        {
            return new WCGAITriggerDoTutorialEffect
            {
                _m_lTutorialEffectList =
                    WCGTutorialEffectSerializeInfo.readEffectList(_str)
            };
        }
        catch (Exception _e)
        {
            Debug.LogError(
                "效果配置错误 - WCGAITriggerDoTutorialEffect example: 枚举:tutorial effect字符串， Error Str: " +
                _str);

            return null;
        }
    }
}

/// <summary>
/// AI counterpart of WCGABTriggerPrint: the payload becomes the text unchanged, colons included.
/// </summary>
public class WCGAITriggerPrint : _AWCGBasicAITrigger
{
    private string _m_sText;

    public WCGAITriggerPrint()
    {
    }

    public string text
    {
        get
        {
            return _m_sText;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.PRINT;
        }
    }

    public static WCGAITriggerPrint read(string _infoStr)
    {
        var t_effect = new WCGAITriggerPrint();
        t_effect._m_sText = _infoStr;

        return t_effect;
    }
}

/// <summary>
/// AI trigger holding a single control-type value, stored as long.
/// </summary>
public class WCGAITriggerRmvControl : _AWCGBasicAITrigger
{
    private long _m_eCTLType;

    public WCGAITriggerRmvControl()
    {
    }

    public long CTLType
    {
        get
        {
            return _m_eCTLType;
        }
    }

    public override EWCGAITriggerType triggerType
    {
        get
        {
            return EWCGAITriggerType.RMV_CONTROL;
        }
    }

    /// <summary>
    /// The conversion is delegated entirely to WCGResCommon.readControlType. Nothing here checks
    /// the payload or catches exceptions, so its result or failure passes straight through.
    /// </summary>
    public static WCGAITriggerRmvControl read(string _str)
    {
        var t_effect = new WCGAITriggerRmvControl();
        t_effect._m_eCTLType = WCGResCommon.readControlType(_str);

        return t_effect;
    }
}

/// <summary>
/// Serialized form of one AI trigger setting; see _ATWCGTriggerObj.
/// </summary>
[Serializable]
public class WCGAITriggerObj : _ATWCGTriggerObj<WCGAITriggerObj, EWCGAITriggerType, _AWCGBasicAITrigger>
{
    /// <summary>
    /// Supplies the AI-specific parsing step by forwarding the type and payload unchanged to
    /// _AWCGBasicAITrigger.readAITrigger.
    /// </summary>
    protected override _AWCGBasicAITrigger _readTrigger(EWCGAITriggerType _triggerType, string _infoStr)
    {
        return _AWCGBasicAITrigger.readAITrigger(_triggerType, _infoStr);
    }
}
