/*
 * Defines server push text rows with a language number and content. The key is push_id alone, so
 * the language plays no part in it. The set class exposes "server_push".
 */
using System;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGServerPushRefObj : _IALBasicRefObj
{
    public long push_id;
    public int language;
    public string content;

    #region _IALBasicRefObj implementation

    public long _refId
    {
        get
        {
            return push_id;
        }
    }
    #endregion

}
public class WCGSOServerPushRefSet : _TALSOBasicRefSet<WCGServerPushRefObj>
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
			return "server_push";
		}
	}
	#endregion
}
