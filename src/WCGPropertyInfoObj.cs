using System;

/// <summary>
/// One unit property change: a type and the value added to it (e.g. "MOVE_SPEED:150").
/// </summary>
[Serializable]
public class WCGPropertyInfoObj : _ATWCGPropertyInfoObj<WCGPropertyInfoObj, EWCGPropertyType> {
}
