/*
 * Defines loading-screen tip rows keyed by id, each with text, substitution arguments and a
 * selection weight. WCGSOLoadingTipRefSet exposes the shared bundle path and the "loading_tip"
 * object name.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGLoadingTipRefObj : _IALBasicRefObj
{
    public long id;
    public string content;
    public List<string> desc_args;             //-- 文本的参数列表，即十万党依次替换掉10000
    /// <summary>
    /// The weight is only stored; this class neither normalizes weights nor checks that they are
    /// positive.
    /// </summary>
    public int weight;                      //-- 权重，数值越大显示概率越大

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
public class WCGSOLoadingTipRefSet : _TALSOBasicRefSet<WCGLoadingTipRefObj>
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
            return "loading_tip";
        }
    }
    #endregion
}
