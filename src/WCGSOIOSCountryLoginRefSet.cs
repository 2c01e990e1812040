/*
 * Holds, for each client version type and iOS country code, the list of login platforms offered,
 * stored in the plat_refdata bundle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;
/// <summary>
/// 表 ios国家和地区的登陆设置表
/// </summary>
[Serializable]
public class WCGIOSCountryLoginRefObj : _IALBasicRefObj
{
    public EWCGClientVersionType verType;
    public EWCGIOSCountryCode type;
    public List<EWCGAppLoginPlatformType> logins;

    public long _refId
    {
        get
        {
            // Packs both enums into one key as verType * 1000 + type, computed in long arithmetic.
            // For example, verType 2 and country 86 give 2086. Keys stay distinct only while
            // country values are below 1000.
            return ((int)verType) * 1000L + ((int)type);
        }
    }
}

public class WCGSOIOSCountryLoginRefSet : _TALSOBasicRefSet<WCGIOSCountryLoginRefObj>
{
    public static string assetPath
    {
        get
        {
            return "refdata/plat_refdata.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "ios_country_login";
        }
    }
}
