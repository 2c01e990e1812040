/*
 * Describes how each actor panel property is labelled and shown: a name, an icon, introduction
 * text and display flags, keyed by the property type's integer value. WCGSOPropertyRefSet exposes
 * the "property" object name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGPropertyRefObj : _IALBasicRefObj
{
    public EWCGActorPanelPropertyType property_type;
    public string name;                     //-- 属性名
    public WCGGSpriteIndex icon;                           //-- 属性类型小图标
    public string property_introduce;       //-- 属性介绍
    /// <summary>
    /// A new instance starts at 0, the first of the states listed in the comment.
    /// </summary>
    public int show_state = 0;              //--显示状态 0,显示 1,不显示 2,编辑时显示，运行时不显示;
    public bool is_per;
    public bool has_Detail;
    public bool always_show;

    #region _IALBasicRefObj implementation

    public long _refId
    {
        get
        {
            return (int)property_type;
        }
    }
    #endregion

}
public class WCGSOPropertyRefSet : _TALSOBasicRefSet<WCGPropertyRefObj>
{
    #region _IALSOBasicRefSet implementation
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "property";
        }
    }
    #endregion
}
