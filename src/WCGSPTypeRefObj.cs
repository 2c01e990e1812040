/*
 * Defines SP text rows, each with a description and its argument list, keyed by actor_id instead
 * of a separate id field. A set class exposes the "sp_type" object name.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGSPTypeRefObj : _IALBasicRefObj
{
    public long actor_id;                   //-- SP标志
    public string desc;                  //-- 文本
    public List<string> desc_args_list;             //-- 文本的参数列表，即十万党依次替换掉10000

    #region _IALBasicRefObj implementation

    public long _refId
    {
        get
        {
            return actor_id;
        }
    }
    #endregion

}
public class WCGSOSPTypeRefSet : _TALSOBasicRefSet<WCGSPTypeRefObj>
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
            return "sp_type";
        }
    }
    #endregion
}
