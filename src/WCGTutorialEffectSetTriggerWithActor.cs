/*
 * Holds an actor ID plus an optional list of AI trigger objects that a tutorial step forces on
 * that actor. The effect type it reports is SET_TRIGGER_WITH_ACTOR.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 强制设置单位的某个行为
/// </summary>
public class WCGTutorialEffectSetTriggerWithActor : _AWCGTutorialEffectInfo
{
    private long _m_lActorId;
    private List<WCGAITriggerObj> _m_lTriggerObjList;

    protected WCGTutorialEffectSetTriggerWithActor()
    {
        
    }

    public long ActorID
    {
        get 
        {
            return _m_lActorId;
        }
    }

    public List<WCGAITriggerObj> TriggerObjList
    {
        get
        {
            return _m_lTriggerObjList;
        }
    }

	public override EWCGTutorialEffectType effectType 
	{
		get 
		{
			return EWCGTutorialEffectType.SET_TRIGGER_WITH_ACTOR;
		}
	}
	
	public static new WCGTutorialEffectSetTriggerWithActor readVariable(string _str)
	{
        // Splitting into at most two parts keeps everything after the first colon intact, colons
        // included, so WCGAITriggerObj.readTriggerList can parse it.
        string[] objStrArr = _str.Split(new char[] { ':' }, 2);
        if (objStrArr.Length < 1)
		{
            Debug.LogError("教程窗口SetTriggerWithActor配置错误 - TutorialSetTriggerWithActor example: enum:ActorID:operationid:singleConditionObjStr Error Str: " + _str);
			return null;
		}

        WCGTutorialEffectSetTriggerWithActor kInfo = new WCGTutorialEffectSetTriggerWithActor();
        // This parse is outside any try block, so a non-numeric actor ID propagates to the caller.
        kInfo._m_lActorId = long.Parse(objStrArr[0]);

        // When there is no text after the actor ID, the trigger list stays null.
        if (objStrArr.Length > 1)
        {
            kInfo._m_lTriggerObjList = WCGAITriggerObj.readTriggerList(objStrArr[1]);
        }
		
		return kInfo;
	}
}
