using System;
using UnityEngine;

/// <summary>
/// One unit property change: a type and the value added to it.
/// </summary>
[Serializable]
public class WCGPropertyInfoObj {

    public EWCGPropertyType type = EWCGPropertyType.NONE;
    public long value = 0;

    public WCGPropertyInfoObj() {
    }

    /// <summary>
    /// Reads "type:value" (type by name, case ignored), e.g. "MOVE_SPEED:150". Bad text is logged and
    /// gives null.
    /// </summary>
    public static WCGPropertyInfoObj readPropertyInfoObj(string _str, string _fieldName = "unknow") {
        if (string.IsNullOrEmpty(_str)) {
            Debug.LogError(string.Format("read excel field({0}) info err!, str is null or empty!", _fieldName));
            return null;
        }

        string[] _sepList = _str.Split(':');
        if (_sepList.Length < 2) {
            Debug.LogError("read property info err! : " + _str);
            return null;
        }

        WCGPropertyInfoObj _infoObj = new WCGPropertyInfoObj();
        EWCGPropertyType _type;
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
