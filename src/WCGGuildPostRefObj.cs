/*
 * Defines guild post rows with the post enum, name, icon, head-count limit and three permission
 * flags. WCGSOGuildPostRefSet exposes the shared bundle path and the "guild_post" object name.
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGGuildPostRefObj : _IALBasicRefObj
{
    public long post_id;
    public EWCGGuildPost post_type;
    public string post_name;
    public WCGGTextureIndex post_icon;                     //-- 公会职位图标
    public int post_num;                    //-- 该职位人数上限
    public bool manage_guild;               //-- 管理成员(权限目前暂不使用)
    public bool deal_request;               //-- 处理请求(权限目前暂不使用)
    public bool guild_setting;              //-- 改变公会管理(权限目前暂不使用)

    #region _IALBasicRefObj implementation

    /// <summary>
    /// The key is post_id, not post_type, so several rows can carry the same post type under
    /// different keys.
    /// </summary>
    public long _refId
    {
        get
        {
            return post_id;
        }
    }
    #endregion

}
public class WCGSOGuildPostRefSet : _TALSOBasicRefSet<WCGGuildPostRefObj>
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
            return "guild_post";
        }
    }
    #endregion
}
