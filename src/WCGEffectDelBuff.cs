/*
 * Collects buff IDs to remove from a colon-separated list. Each part is parsed on its own: a part
 * that is not a long is logged and skipped, so the result is never null. For example, "1:x:3"
 * gives [1, 3].
 */
using System;
using UnityEngine;
using System.Collections.Generic;

// 删除buff的效果
public class WCGEffectDelBuff : _AWCGEffectInfo
{
	private List<long>                _m_eBuffIdList;
	
	// 构造函数
	protected WCGEffectDelBuff()
	{
		// Created here so readVariable can append to it; an entry with no valid IDs leaves the
		// list empty rather than null.
		_m_eBuffIdList = new List<long> ();
	}
	
	public List<long> BuffIdList
	{
		get{return _m_eBuffIdList ;}
	}
	
	public override EWCGEffectType effectType
	{
		get { return EWCGEffectType.DEL_BUF; }
	}
	
	
    public static WCGEffectDelBuff readVariable(string _str)
    {
		WCGEffectDelBuff effectObj = new WCGEffectDelBuff();
        string[] effectParams = _str.Split(new char[] { ':' });

        for(int i = 0 ; i < effectParams.Length ; i ++){
            try
            {
                effectObj._m_eBuffIdList.Add (long.Parse(effectParams[i]));
            }
            catch (System.Exception)
            {
                Debug.LogError("Error Format for WCGEffectDelBuff -  example: enum:buffId:buffId.... Error Str: " + _str);
            }
        }
		return effectObj ;
    }
}
