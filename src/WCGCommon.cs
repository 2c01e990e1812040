using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Common helpers of the game: sorting of target lists, the ground point under a screen ray, item
/// counts over currencies, cards and the bag, bit-mask tests of table values, and log output.
/// </summary>
public static class WCGCommon
{
    /// <summary>
    /// Sorts _list ascending by _comparison, stably. With _sortCount above 0 only the first
    /// _sortCount places are sorted (the smallest items, in order); the rest keep their order
    /// after them.
    /// </summary>
    public static void sortAscList<T>(List<T> _list, Comparison<T> _comparison, int _sortCount = 0)
    {
        if (null == _list || null == _comparison || _list.Count <= 1)
            return;

        int count = _list.Count;
        if (_sortCount <= 0 || _sortCount > count)
            _sortCount = count;

        for (int i = 0; i < _sortCount; i++)
        {
            int minIdx = i;
            for (int j = i + 1; j < count; j++)
            {
                if (_comparison(_list[j], _list[minIdx]) < 0)
                    minIdx = j;
            }

            if (minIdx != i)
            {
                T minItem = _list[minIdx];
                _list.RemoveAt(minIdx);
                _list.Insert(i, minItem);
            }
        }
    }

    /// <summary>
    /// The point where _ray meets the ground (the plane y = 0). A ray that runs level with the
    /// ground or away from it gives the point of the ground under its origin.
    /// </summary>
    public static Vector3 castGround(Ray _ray)
    {
        Vector3 origin = _ray.origin;
        Vector3 dir = _ray.direction;
        if (Mathf.Abs(dir.y) < 1E-06f || (origin.y * dir.y) > 0)
            return new Vector3(origin.x, 0, origin.z);

        float dis = -origin.y / dir.y;
        return new Vector3(origin.x + dir.x * dis, 0, origin.z + dir.z * dis);
    }

    /// <summary>
    /// Squared distance of two points on the ground plane (y left out).
    /// </summary>
    public static float SqrPlaneDistance(Vector3 _a, Vector3 _b)
    {
        float dx = _a.x - _b.x;
        float dz = _a.z - _b.z;
        return dx * dx + dz * dz;
    }

    #region items
    /// <summary>
    /// The count the player holds of an item: currencies from the player's resources, card chips
    /// from the card collection, everything else from the bag.
    /// </summary>
    public static long getItemCount(WCGSOUniformRefObj _uniformRef)
    {
        if (null == _uniformRef)
            return 0;

        switch (_uniformRef.type)
        {
            case EWCGItemType.CURRENCY:
                return WCGSingleton<WCGPlayerResourceMgr>.instance.getValue((EWCGCurrency)_uniformRef.sub_id);
            case EWCGItemType.CARD_CHIP:
                return WCGSingleton<WCGCardInfoMgr>.instance.getCardCount(_uniformRef.sub_id);
            default:
                return WCGSingleton<WCGBagMgr>.instance.GetItemCountByUniformId(_uniformRef.uniform_id);
        }
    }

    public static long getItemCount(long _uniformId)
    {
        return getItemCount(WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_uniformId));
    }

    public static long getItemCount(EWCGItemType _itemType, long _subId)
    {
        return getItemCount(WCGSingleton<WCGRefCoreMgr>.instance.getUniformRef(_itemType, _subId));
    }

    /// <summary>
    /// True when the player holds _count of the item. A currency short of it shows its not-enough
    /// prompt when _pop is set.
    /// </summary>
    public static bool isItemEnough(long _uniformId, long _count, bool _pop)
    {
        WCGSOUniformRefObj uniformRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_uniformId);
        if (null == uniformRef)
            return false;

        if (uniformRef.type == EWCGItemType.CURRENCY)
            return WCGSingleton<WCGPlayerResourceMgr>.instance.isResourceEnough((EWCGCurrency)uniformRef.sub_id, _count, _pop);

        return getItemCount(uniformRef) >= _count;
    }

    /// <summary>
    /// True when every cost of the list is held; an empty or missing list costs nothing.
    /// </summary>
    public static bool hasItem(List<LANRARIAGoodsPriceInfoObj> _costList)
    {
        if (null == _costList)
            return true;

        for (int i = 0; i < _costList.Count; i++)
        {
            if (null == _costList[i])
                continue;

            if (getItemCount(_costList[i].uniform_item_id) < _costList[i].num)
                return false;
        }

        return true;
    }
    #endregion

    #region bit values
    /// <summary>
    /// _actorTypeValue is a bit set of actor types (bit n for type n).
    /// </summary>
    public static bool IsActorType(EWCGActorType _actorType, int _actorTypeValue)
    {
        return (_actorTypeValue & (1 << (int)_actorType)) != 0;
    }

    /// <summary>
    /// _qualityValue is a bit set of qualities as WCGResCommon.readQualityBitValue makes it.
    /// </summary>
    public static bool IsQuality(EWCGQuality _quality, int _qualityValue)
    {
        return (_qualityValue & (1 << (int)_quality)) != 0;
    }

    /// <summary>
    /// _dayOfWeekValue is a bit set of days as WCGResCommon.readDayOfWeekBitValue makes it.
    /// </summary>
    public static bool IsDayOfWeek(DayOfWeek _day, int _dayOfWeekValue)
    {
        return (_dayOfWeekValue & (1 << (int)_day)) != 0;
    }
    #endregion

    #region strings
    /// <summary>
    /// True for a non-empty string of ASCII letters and digits only.
    /// </summary>
    public static bool IsNumOrLetter(string _str)
    {
        if (string.IsNullOrEmpty(_str))
            return false;

        for (int i = 0; i < _str.Length; i++)
        {
            char c = _str[i];
            if (!((c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')))
                return false;
        }

        return true;
    }

    /// <summary>
    /// True for a non-empty string of digits that fits an int, given in _num.
    /// </summary>
    public static bool IsNum(string _str, out int _num)
    {
        _num = 0;
        if (string.IsNullOrEmpty(_str))
            return false;

        for (int i = 0; i < _str.Length; i++)
        {
            if (_str[i] < '0' || _str[i] > '9')
                return false;
        }

        return int.TryParse(_str, out _num);
    }

    /// <summary>
    /// The color as hexadecimal RRGGBB, for a rich-text color tag.
    /// </summary>
    public static string colorToString(Color _color)
    {
        Color32 c = _color;
        return c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2");
    }

    /// <summary>
    /// Appends a byte count in the largest fitting unit, e.g. 1536 as "1.50KB".
    /// </summary>
    public static void appendFileSize(long _size, StringBuilder _sb)
    {
        if (_size < 1024)
        {
            _sb.Append(_size).Append("B");
        }
        else if (_size < 1024 * 1024)
        {
            _sb.Append((_size / 1024.0).ToString("f2")).Append("KB");
        }
        else if (_size < 1024L * 1024 * 1024)
        {
            _sb.Append((_size / (1024.0 * 1024)).ToString("f2")).Append("MB");
        }
        else
        {
            _sb.Append((_size / (1024.0 * 1024 * 1024)).ToString("f2")).Append("GB");
        }
    }
    #endregion

    #region log
    public static void UnityEditorLog(EWCGLogType _type, string _msg)
    {
        switch (_type)
        {
            case EWCGLogType.ERROR:
                Debug.LogError(_msg);
                break;
            case EWCGLogType.WARNING:
                Debug.LogWarning(_msg);
                break;
            default:
                Debug.Log(_msg);
                break;
        }
    }

    /// <summary>
    /// Prints a message that went over the network.
    /// </summary>
    public static void NetSend(string _msg)
    {
        Debug.Log(_msg);
    }

    /// <summary>
    /// The fields of _obj as "name: value" pairs; lists show their items, inner structures their
    /// own fields. _prefix starts each line of an inner structure.
    /// </summary>
    public static string GetInfoPropertys(object _obj, string _prefix = null)
    {
        if (null == _obj)
            return "null";

        StringBuilder sb = new StringBuilder();
        FieldInfo[] fields = _obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        for (int i = 0; i < fields.Length; i++)
        {
            sb.Append(_prefix).Append(fields[i].Name).Append(": ");
            _appendValue(sb, fields[i].GetValue(_obj), _prefix);
            sb.Append("; ");
        }

        return sb.ToString();
    }

    private static void _appendValue(StringBuilder _sb, object _value, string _prefix)
    {
        if (null == _value)
        {
            _sb.Append("null");
        }
        else if (_value is string || _value.GetType().IsPrimitive || _value.GetType().IsEnum)
        {
            _sb.Append(_value);
        }
        else if (_value is IEnumerable)
        {
            _sb.Append("[");
            bool first = true;
            foreach (object item in (IEnumerable)_value)
            {
                if (!first)
                    _sb.Append(", ");
                _appendValue(_sb, item, _prefix);
                first = false;
            }
            _sb.Append("]");
        }
        else if (_value is PelneVia._IALProtocolStructure)
        {
            _sb.Append("{ ").Append(GetInfoPropertys(_value, _prefix + "  ")).Append("}");
        }
        else
        {
            _sb.Append(_value);
        }
    }
    #endregion
}
