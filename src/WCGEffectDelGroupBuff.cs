/*
 * Collects buff group IDs to remove from a colon-separated list, parsing each part on its own. Bad
 * parts are logged and skipped rather than failing the whole entry, so readVariable never returns
 * null.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


// 删除组buff的效果
public class WCGEffectDelGroupBuff : _AWCGEffectInfo
{
	private List<long>                _m_eBuffGroupIdList;
	

	
	// 构造函数
	protected WCGEffectDelGroupBuff()
	{
		// The list is created up front, so an entry with no valid IDs, such as an empty string,
		// yields an empty list.
		_m_eBuffGroupIdList = new List<long> ();
	}
	
	public List<long> BuffGroupIdList
	{
		get{return _m_eBuffGroupIdList ;}
	}
	
	public override EWCGEffectType effectType
	{
		get { return EWCGEffectType.DEL_G_BUF; }
	}
	
	
    public static WCGEffectDelGroupBuff readVariable(string _str)
    {
		WCGEffectDelGroupBuff effectObj = new WCGEffectDelGroupBuff();
        string[] effectParams = _str.Split(new char[] { ':' });

        for(int i = 0 ; i < effectParams.Length ; i ++){
            try
            {
                effectObj._m_eBuffGroupIdList.Add (long.Parse(effectParams[i]));
            }
            catch (System.Exception)
            {
                Debug.LogError("Error Format for WCGEffectDelGroupBuff -  example: enum:groupId:groupId.... Error Str: " + _str);
            }
        }
		return effectObj ;
    }
}
