/*
 * Holds one conditional branch of a timer: a condition group and the triggers it fires. read fills
 * both from the name/value entries of one XML element. tiggerTimer checks the condition against a
 * running WCGAutoBattle and fires the triggers only when it holds.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WCGABTimerNodeRef
{
    private WCGABConditionGroupObj _m_lTimerConditionList;
    private List<WCGABTriggerObj> _m_lTimerTriggerList;
	
    public WCGABTimerNodeRef()
        : base()
    { }

    /// <summary>
    /// Returns true only when the condition passed and the triggers were dispatched; WCGABTimerRef
    /// relies on this to stop at the first branch that fires.
    /// </summary>
    public bool tiggerTimer(WCGAutoBattle _ab)
    {
        if(_ab == null)
        {
            return false;
        }

        if(WCGSingleton<WCGABConditionDealerMgr>.instance.IsEnable(_m_lTimerConditionList, _ab))
        {
            WCGSingleton<WCGABTriggerDealerMgr>.instance.dealTrigger(_m_lTimerTriggerList, _ab);
            return true;
        }

        return false;
    }

    public static WCGABTimerNodeRef read(XmlNode _rootNode, WCGAutoBattleRef _abObj)
    {
        WCGABTimerNodeRef obj = new WCGABTimerNodeRef();
        // No child-node handler is passed, so only this element's name/value entries are read. A
        // later cond entry replaces an earlier one, while every trigger entry appends to the list.
        XMLCommonFunc.readXML<WCGABTimerNodeRef>(_rootNode, obj, null,
               (_obj, _name, _value) =>
               {
                   if(_name.Equals("cond", StringComparison.OrdinalIgnoreCase))
                   {
                       string strErrorCond = "timer ab 配置错误:" + "  ab_id:" + _abObj.autoBattleId + "  配置内容:" + _value;
                       _obj._m_lTimerConditionList = WCGABConditionGroupObj.readConditionGroupList(_value, strErrorCond);
                   }
                   if(_name.Equals("trigger", StringComparison.OrdinalIgnoreCase))
                   {
                       if(_obj._m_lTimerTriggerList == null)
                       {
                           _obj._m_lTimerTriggerList = new List<WCGABTriggerObj>();
                       }

                       _obj._m_lTimerTriggerList.AddRange(WCGABTriggerObj.readTriggerList(_value));
                   }
               }
           );

        return obj;
    }

}
