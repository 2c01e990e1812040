using System;
using UnityEngine;

/// <summary>
/// One property change: a type (one of _T_TYPE, whose first value is NONE) and the value added to
/// it. The subclass names the type.
/// </summary>
[Serializable]
public abstract class _ATWCGPropertyInfoObj<_T_OBJ, _T_TYPE>
    where _T_OBJ : _ATWCGPropertyInfoObj<_T_OBJ, _T_TYPE>, new()
    where _T_TYPE : struct, Enum
{

    public _T_TYPE type = default(_T_TYPE);
    public long value = 0;

    /// <summary>
    /// Reads "type:value" (type by name, case ignored), e.g. "MOVE_SPEED:150". Bad text is logged and
    /// gives null.
    /// </summary>
    public static _T_OBJ readPropertyInfoObj(string _str, string _fieldName = "unknow") {
        if (string.IsNullOrEmpty(_str)) {
            Debug.LogError(string.Format("read excel field({0}) info err!, str is null or empty!", _fieldName));
            return null;
        }

        string[] _sepList = _str.Split(':');
        if (_sepList.Length < 2) {
            Debug.LogError("read property info err! : " + _str);
            return null;
        }

        _T_OBJ _infoObj = new _T_OBJ();
        _T_TYPE _type;
        long _value;
        if (!Enum.TryParse(_sepList[0].Trim(), true, out _type) || !long.TryParse(_sepList[1].Trim(), out _value)) {
            Debug.LogError(string.Format("read excel field({0}) property info err! : {1}", _fieldName, _str));
            return null;
        }
        _infoObj.type = _type;
        _infoObj.value = _value;
        return _infoObj;
    }
}
