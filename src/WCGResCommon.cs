/*
 * Holds shared numeric constants and helpers that turn names in configuration text into bit masks.
 * Most readers split the text on '$' or ';', drop empty pieces, parse each piece as an enum name
 * ignoring case and set bit 1 << value, so order and repeats do not matter. The int readers cover
 * bits 0 to 31, because a C# int shift uses only the low five bits of the count, while the long
 * readers cover bits 0 to 63. Null or empty text returns a fixed default, and an unknown name
 * throws from Enum.Parse.
 */
using System;
using System.Collections.Generic;

public class WCGResCommon
{
    /// <summary>
    /// The relation constants are sums of the bits 2, 4, 8 and 16. ALL is 2+4+8+16 = 30, SELF_ALLY
    /// is 2+4 = 6, ALLY_FRIEND is 4+16 = 20, ENEMY_FRIEND is 8+16 = 24 and SELF_ALLY_FRIEND is
    /// 2+4+16 = 22. All these fields are static and writable, not const.
    /// </summary>
    public static int WCG_C_RELATION_ALL = 30;
    public static int WCG_C_RELATION_SELF = 2;
    public static int WCG_C_RELATION_ALLY = 4;
    public static int WCG_C_RELATION_FRIEND = 16;
    public static int WCG_C_RELATION_ENEMY = 8;
    public static int WCG_C_RELATION_SELF_ALLY = 6;
    public static int WCG_C_RELATION_ALLY_FRIEND = 20;
    public static int WCG_C_RELATION_ENEMY_FRIEND = 24;
    public static int WCG_C_RELATION_SELF_ALLY_FRIEND = 22;

    /// <summary>
    /// Bits 2 and 4 together; readArmorTypeBitValue also returns this on empty text.
    /// </summary>
    public static int WCG_C_MOVE_TYPE_ALL = 6;

    /// <summary>
    /// Layer numbers, kept as plain indices rather than masks.
    /// </summary>
    public static int WCG_C_LAYER_UNIT = 11;
    public static int WCG_C_LAYER_SCENE = 14;
    public static int WCG_C_LAYER_UNIT_SHADOW = 12;
    public static int WCG_C_LAYER_IGNORE = 20;
    public static int WCG_C_LAYER_TRIGGER = 10;
    /// <summary>
    /// One-bit mask for the scene layer, 1 &lt;&lt; 14 = 16384, computed once at class
    /// initialization, so assigning WCG_C_LAYER_SCENE later leaves it unchanged.
    /// </summary>
    public static int WCG_C_LAYER_MASK_SCENE = 1 << WCG_C_LAYER_SCENE;


    /// <summary>
    /// Empty or null text means every relation (30); otherwise only the named relations' bits are
    /// set.
    /// </summary>
    public static int readRelationBitValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return WCG_C_RELATION_ALL;
        }
        else
        {
            int ret = 0;
            string[] _arrNames = _value.Split(new Char[] {'$', ';'}, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGRelationType _enumValue = (EWCGRelationType) Enum.Parse(typeof (EWCGRelationType), _arrNames[i], true);
                // Example: names whose enum values are 1 and 3 give (1 << 1) | (1 << 3) = 10, and
                // repeating a name sets the same bit again with no change.
                ret |= (1 << (int) _enumValue);
            }
            
            return ret;
        }
    }


    /// <summary>
    /// Empty text means no quality bits, so the result is 0.
    /// </summary>
    public static int readQualityBitValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return 0;
        }
        else
        {
            int ret = 0;
            string[] _arrNames = _value.Split(new Char[] {'$', ';'}, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGQuality _enumValue = (EWCGQuality) Enum.Parse(typeof (EWCGQuality), _arrNames[i], true);
                ret |= (1 << (int)_enumValue);
            }

            return ret;
        }
    }


    /// <summary>
    /// Uses System.DayOfWeek, where Sunday is 0 and Saturday is 6, so "Monday$Friday" gives (1
    /// &lt;&lt; 1) | (1 &lt;&lt; 5) = 34.
    /// </summary>
    public static int readDayOfWeekBitValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return 0;
        }
        else
        {
            int ret = 0;
            string[] _arrNames = _value.Split(new Char[] { '$', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                DayOfWeek _enumValue = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), _arrNames[i], true);
                ret |= (1 << (int)_enumValue);
            }

            return ret;
        }
    }


    /// <summary>
    /// Shifts a long, so window-type values up to 63 each get their own bit instead of wrapping at
    /// 32.
    /// </summary>
    public static long readWndTypeBitValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return 0;
        }
        else
        {
            long ret = 0;
            string[] _arrNames = _value.Split(new Char[] { '$', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGWndType _enumValue = (EWCGWndType)Enum.Parse(typeof(EWCGWndType), _arrNames[i], true);
                ret |= ((long)1 << (int)_enumValue);
            }

            return ret;
        }
    }

    /// <summary>
    /// Same long mask as readWndTypeBitValue, built from EWCGUIViewType names.
    /// </summary>
    public static long readCanNotEnterViewWhenMatchBitValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return 0;
        }
        else
        {
            long ret = 0;
            string[] _arrNames = _value.Split(new Char[] { '$', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGUIViewType _enumValue = (EWCGUIViewType)Enum.Parse(typeof(EWCGUIViewType), _arrNames[i], true);
                ret |= ((long)1 << (int)_enumValue);
            }

            return ret;
        }
    }

    /// <summary>
    /// Splits only on '$', and empty text returns all move types (6).
    /// </summary>
    public static int readMoveTypeBitValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return WCG_C_MOVE_TYPE_ALL;
        }
        else
        {
            int ret = 0;
            string[] _arrNames = _value.Split(new Char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGMoveType _enumValue = (EWCGMoveType)Enum.Parse(typeof(EWCGMoveType), _arrNames[i], true);
                ret |= (1 << (int)_enumValue);
            }

            return ret;
        }
    }


    /// <summary>
    /// Takes names already split into an array and reads from _startIdx to the end. If no entry
    /// sits at or after _startIdx, it returns 6; entries are not filtered for empty strings.
    /// </summary>
    public static int readMoveTypeBitValue(string[] _valueArr, int _startIdx)
    {
        if (_valueArr.Length <= _startIdx)
        {
            return WCG_C_MOVE_TYPE_ALL;
        }
        else
        {
            int ret = 0;
            for (int i = _startIdx; i < _valueArr.Length; i++)
            {
                EWCGMoveType _enumValue = (EWCGMoveType)Enum.Parse(typeof(EWCGMoveType), _valueArr[i], true);
                ret |= (1 << (int)_enumValue);
            }

            return ret;
        }
    }


    /// <summary>
    /// Takes enum values directly, with no parsing; a null or empty list gives 0.
    /// </summary>
    public static int readShowActorUnitTypeValue(List<EWCGActorUnitType> _valueList)
    {
        if (_valueList == null)
        {
            return 0;
        }
        else
        {
            int ret = 0;
            for (int i = 0; i < _valueList.Count; i++)
            {
                ret |= (1 << (int)_valueList[i]);
            }

            return ret;
        }
    }

    /// <summary>
    /// Same '$' or ';' scheme over EWCGActorUnitType names; empty text gives 0.
    /// </summary>
    public static int readActorUnitTypeValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return 0;
        }
        else
        {
            int ret = 0;
            string[] _arrNames = _value.Split(new Char[] { '$', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGActorUnitType _enumValue = (EWCGActorUnitType)Enum.Parse(typeof(EWCGActorUnitType), _arrNames[i], true);
                ret |= (1 << (int)_enumValue);
            }

            return ret;
        }
    }


    /// <summary>
    /// Same scheme over EWCGActorType names; empty text gives 0.
    /// </summary>
    public static int readActorTypeValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return 0;
        }
        else
        {
            int ret = 0;
            string[] _arrNames = _value.Split(new Char[] { '$', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGActorType _enumValue = (EWCGActorType)Enum.Parse(typeof(EWCGActorType), _arrNames[i], true);
                ret |= (1 << (int)_enumValue);
            }

            return ret;
        }
    }


    /// <summary>
    /// Names are separated by ':' rather than '$' or ';', and empty text returns
    /// WCG_C_MOVE_TYPE_ALL (6).
    /// </summary>
    public static int readArmorTypeBitValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return WCG_C_MOVE_TYPE_ALL;
        }
        else
        {
            int ret = 0;
            string[] _arrNames = _value.Split(new Char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGDefenseType _enumValue = (EWCGDefenseType)Enum.Parse(typeof(EWCGDefenseType), _arrNames[i], true);
                ret |= (1 << (int) _enumValue);
            }

            return ret;
        }
    }


    /// <summary>
    /// Splits only on '$' and builds a long mask with 1L shifts; empty text returns 0.
    /// </summary>
    public static long readControlType(string _value)
    {
        long ret = 0;

        if (string.IsNullOrEmpty(_value))
        {
            return ret;
        }
        else
        {
            string[] _arrNames = _value.Split(new Char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGControlState _enumValue =
                    (EWCGControlState)Enum.Parse(typeof(EWCGControlState), _arrNames[i], true);
                ret |= (1L << (int) _enumValue);
            }
        }

        return ret;
    }


    /// <summary>
    /// Long mask over EWCGMapRemark names; empty text gives 0.
    /// </summary>
    public static long readBattleRemarkBitValue(string _value)
    {
        if (string.IsNullOrEmpty(_value))
        {
            return 0;
        }
        else
        {
            long ret = 0;
            string[] _arrNames = _value.Split(new Char[] { '$', ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _arrNames.Length; i++)
            {
                EWCGMapRemark _enumValue = (EWCGMapRemark)Enum.Parse(typeof(EWCGMapRemark), _arrNames[i], true);
                ret |= ((long)1 << (int)_enumValue);
            }

            return ret;
        }
    }
}
