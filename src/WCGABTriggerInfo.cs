/*
 * Models a tree of conditional trigger groups, used for the auto-battle's init triggers. Each node
 * has a condition group, a list of triggers and child nodes read from nested init_trigger
 * elements. A list is processed entry by entry. A node whose condition passes fires its own
 * triggers and then recurses into its children, so a failed condition prunes its whole subtree.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WCGABTriggerInfo
{
    private WCGABConditionGroupObj _m_lABConditionGroupList;
    private List<WCGABTriggerObj> _m_lTriggerList;

    private List<WCGABTriggerInfo> _m_lChildTriggerList;
	
    public WCGABTriggerInfo()
        : base()
    { }

    /// <summary>
    /// A null list is treated as empty, so leaves without children end the recursion here.
    /// </summary>
    public static void dealTrigger(List<WCGABTriggerInfo> _triggerList, WCGAutoBattle _ab)
    {
        if(_triggerList == null)
        {
            return;
        }

        for(int i = 0; i < _triggerList.Count; ++i)
        {
            _triggerList[i].dealTrigger(_ab);
        }
    }

    /// <summary>
    /// A node's own triggers are dispatched before any child condition is evaluated; children are
    /// reached only through a parent whose condition passed.
    /// </summary>
    private void dealTrigger(WCGAutoBattle _ab)
    {
        if(!(WCGSingleton<WCGABConditionDealerMgr>.instance.IsEnable(_m_lABConditionGroupList, _ab)))
        {
            return;
        }

        WCGSingleton<WCGABTriggerDealerMgr>.instance.dealTrigger(_m_lTriggerList, _ab);
        dealTrigger(_m_lChildTriggerList, _ab);
    }


    public static WCGABTriggerInfo readTriggerInfo(XmlNode _rootNode, WCGAutoBattleRef _abObj)
    {
        WCGABTriggerInfo obj = new WCGABTriggerInfo();
        // Each nested init_trigger element becomes a child by calling this method recursively, so
        // nesting depth in the XML maps directly to tree depth. A later cond entry replaces an
        // earlier one, and trigger entries accumulate.
        XMLCommonFunc.readXML<WCGABTriggerInfo>(_rootNode, obj,
                (_obj, _node, _name) =>
                {
                    if(_name.Equals("init_trigger", StringComparison.OrdinalIgnoreCase))
                    {
                        if(_obj._m_lChildTriggerList == null)
                        {
                            _obj._m_lChildTriggerList = new List<WCGABTriggerInfo>();
                        }

                        _obj._m_lChildTriggerList.Add(readTriggerInfo(_node, _abObj));

                        return true;
                    }

                    return false;
                },
                (_obj, _name, _value) =>
                {
                    if(_name.Equals("cond", StringComparison.OrdinalIgnoreCase))
                    {
                        string strErrorCond = "ab 配置错误:" + "  ab_id:" + _abObj.autoBattleId + "  配置内容:" + _value;
                        _obj._m_lABConditionGroupList = WCGABConditionGroupObj.readConditionGroupList(_value, strErrorCond);
                    }
                    else if(_name.Equals("trigger", StringComparison.OrdinalIgnoreCase))
                    {
                        if(_obj._m_lTriggerList == null)
                        {
                            _obj._m_lTriggerList = new List<WCGABTriggerObj>();
                        }

                        _obj._m_lTriggerList.AddRange(WCGABTriggerObj.readTriggerList(_value));
                    }
                }
            );

        return obj;
    }
}
