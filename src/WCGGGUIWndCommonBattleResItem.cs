/*
 * Fills a shared resource-item widget from static reference data. Each lookup method casts the
 * enum to an integer key, looks it up in a map on the reference manager, and passes the icon to
 * the base item setters, along with a value and name where given. A missing reference logs an
 * error and leaves the widget unchanged.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCommonBattleResItem : _ATWCGGGUIWndCommonResItem<WCGGGUIMonoCommonBattleResItem>
{
    public WCGGGUIWndCommonBattleResItem(WCGGGUIMonoCommonBattleResItem _wnd) : base(_wnd) { }

    public void initResIcon(EWCGResouceType _resType)
    {
        WCGBattleResObj o = WCGSingleton<WCGRefCoreMgr>.instance.battleResMap.getRef((int)_resType);
        if (o == null)
        {
            Debug.LogError("找不到静态数据WCGBattleResObj, EWCGResouceType:  " + _resType);
            return;
        }
        setResItemIcon(o.icon);
    }

    /// <summary>
    /// Changes only the text and keeps whatever icon was set before, for example by initResIcon.
    /// </summary>
    public void setBattleResItem(int _value, string _name = "")
    {
        setResText(_value, _name);
    }

    public void setBattleResItem(EWCGResouceType _resType, int _value, string _name = "")
    {
        WCGBattleResObj o = WCGSingleton<WCGRefCoreMgr>.instance.battleResMap.getRef((int)_resType);
        if (o == null)
        {
            Debug.LogError("找不到静态数据WCGBattleResObj, EWCGResouceType:  " + _resType);
            return;
        }
        setResItem(o.icon, _value, _name);
    }

    /// <summary>
    /// Works the same as the resource overload but is keyed by team property, so it looks in
    /// teamPropertyMap instead of battleResMap.
    /// </summary>
    public void setBattleResItem(EWCGTeamPropertyType _type, int _value, string _name = "")
    {
        WCGSOTeamPropertyRefObj o = WCGSingleton<WCGRefCoreMgr>.instance.teamPropertyMap.getRef((int)_type);
        if (o == null)
        {
            Debug.LogError("找不到静态数据WCGSOTeamPropertyRefObj, EWCGTeamPropertyType:  " + _type);
            return;
        }
        setResItem(o.icon, _value, _name);
    }
}
