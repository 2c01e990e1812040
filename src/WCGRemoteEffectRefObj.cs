/*
 * Defines remote command rows keyed by id, each with a condition, an item cost list, a
 * transformation list and the effects to run. WCGTutorialEffectGroupItemRef parses its condition
 * and effects lazily from strings, but these fields hold the typed objects directly. The set class
 * exposes "remote_effect".
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGRemoteEffectRefObj : _IALBasicRefObj
{
    public long id;                             //-- ID
    public WCGTutorialConditionGroupObj condition;                    //-- 条件，执行远程指令的条件
    public List<LANRARIAGoodsPriceInfoObj> cost_item_list;                 //-- 消耗道具先总列表
    public List<WCGTutorialEffectSerializeInfo> trans_effect;         //-- 转化列表，用于告诉执行程序某个物理对象的某个指令对应的教程效果列表有何更变
    public List<WCGTutorialEffectSerializeInfo> remote_effect;        //-- 远程指令列表，执行的指令
    #region _IALBasicRefObj implementation
    public long _refId
    {
        get
        {
            return id;
        }
    }
    #endregion

}
public class WCGSORemoteEffectRefSet : _TALSOBasicRefSet<WCGRemoteEffectRefObj>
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
            return "remote_effect";
        }
    }
    #endregion
}
