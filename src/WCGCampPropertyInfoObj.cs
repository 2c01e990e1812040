using System;

/// <summary>
/// One camp property change: a type and the value added to it (e.g. "BE_DEFEAT_TOWER_NUM:150").
/// </summary>
[Serializable]
public class WCGCampPropertyInfoObj : _ATWCGPropertyInfoObj<WCGCampPropertyInfoObj, EWCGCampPropertyType> {
}
