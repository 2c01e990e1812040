/*
 * Node of the auto-battle decision tree, carrying a condition group, optional children, an
 * optional action, and trigger lists fired before evaluation and after the action completes.
 * dealAutoBattle walks the tree depth-first, trying children in order before the node's own
 * action. The first node that reports success ends the walk. read builds a node and its subtree
 * from ab_n elements. Each node is numbered through the owning WCGAutoBattleRef so findChildNode
 * can locate it later.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WCGAutoBattleNodeRef
{
    /// <summary>
    /// Number handed out by WCGAutoBattleRef.makeNodeSerialize at read time; findNode and
    /// findChildNode match on it.
    /// </summary>
    private int _m_iSerialize;
    private WCGABConditionGroupObj _m_lAIConditionGroupList;
    private _AWCGBasicABAction _m_aaActionInfo;

    private List<WCGAutoBattleNodeRef> _m_lChildNodeList;

    private List<WCGABTriggerObj> _m_lActionPreTriggerList;
    private List<WCGABTriggerObj> _m_lActionDoneTriggerList;
	
    public WCGAutoBattleNodeRef(int _serialize)
    {
        _m_iSerialize = _serialize;
        _m_lAIConditionGroupList = null;
        _m_aaActionInfo = null;
        _m_lChildNodeList = null;

        _m_lActionPreTriggerList = null;
        _m_lActionDoneTriggerList = null;
    }

    public int serialize
    { get { return _m_iSerialize; } }

    /// <summary>
    /// Pre-order depth-first search: each child is compared first, then its subtree is searched
    /// before the next sibling. Null entries are skipped, and null is returned when nothing
    /// matches.
    /// </summary>
    public WCGAutoBattleNodeRef findChildNode(int _serialize)
    {
        if(_m_lChildNodeList != null)
        {
            WCGAutoBattleNodeRef obj = null;
            for(int i = 0; i < _m_lChildNodeList.Count; ++i)
            {
                obj = _m_lChildNodeList[i];
                if(obj == null)
                {
                    continue;
                }

                if(obj.serialize == _serialize)
                {
                    return obj;
                }

                obj = obj.findChildNode(_serialize);
                if(obj != null)
                {
                    return obj;
                }
            }
        }

        return null;
    }

    public bool dealAutoBattle(WCGAutoBattle _ab)
    {
        if(_ab == null)
        {
            return false;
        }

        // Pre triggers fire every time the node is visited, even when the condition below then
        // fails.
        WCGSingleton<WCGABTriggerDealerMgr>.instance.dealTrigger(_m_lActionPreTriggerList, _ab);

        if(!WCGSingleton<WCGABConditionDealerMgr>.instance.IsEnable(_m_lAIConditionGroupList, _ab))
        {
            return false;
        }

        // Children get the first chance; the node's own action runs only when no child returned
        // true.
        if(_m_lChildNodeList != null)
        {
            WCGAutoBattleNodeRef aiCell = null;
            for(int i = 0; i < _m_lChildNodeList.Count; ++i)
            {
                aiCell = _m_lChildNodeList[i];
                if(aiCell == null)
                {
                    continue;
                }

                if(aiCell.dealAutoBattle(_ab))
                {
                    return true;
                }
            }
        }

        // A node with no action can only succeed through its children. This includes a node whose
        // action string parsed to NONE or to an unhandled type.
        if(_m_aaActionInfo == null)
        {
            return false;
        }

        EWCGABActionRes result = _m_aaActionInfo.dealAction(_ab);
        // DEAL_SUC counts as handled without firing done triggers. DONE_SUC fires them and also
        // counts as handled. Any other result lets the parent or the next sibling try.
        if(result == EWCGABActionRes.DEAL_SUC)
        {
            return true;
        }
        else if(result == EWCGABActionRes.DONE_SUC)
        {
            WCGSingleton<WCGABTriggerDealerMgr>.instance.dealTrigger(_m_lActionDoneTriggerList, _ab);
            return true;
        }

        return false;
    }

    public static WCGAutoBattleNodeRef read(XmlNode _rootNode, WCGAutoBattleRef _aiObj)
    {
        // The serial is taken before the children are read, so numbering is pre-order. If the
        // counter is at 1 and this node has two children, the first with one child of its own, the
        // nodes get 1, 2, 3 and 4 in that order.
        WCGAutoBattleNodeRef obj = new WCGAutoBattleNodeRef(_aiObj.makeNodeSerialize);
        XMLCommonFunc.readXML<WCGAutoBattleNodeRef>(_rootNode, obj,
               (_obj, _node, _name) =>
               {
                   if(_name.Equals("ab_n", StringComparison.OrdinalIgnoreCase))
                   {
                       WCGAutoBattleNodeRef nodeRef = WCGAutoBattleNodeRef.read(_node, _aiObj);
                       if(nodeRef != null)
                       {
                           if(_obj._m_lChildNodeList == null)
                           {
                               _obj._m_lChildNodeList = new List<WCGAutoBattleNodeRef>();
                           }
                           _obj._m_lChildNodeList.Add(nodeRef);
                       }
                   }
                   else
                   {
                       return false;
                   }

                   return true;
               },
               (_obj, _name, _value) =>
               {
                   if(_name.Equals("cond", StringComparison.OrdinalIgnoreCase))
                   {
                       string strErrorCond = "AutoBattle 配置错误:" + "  ab_id:" + _aiObj.autoBattleId + "  配置内容:" + _value;
                       _obj._m_lAIConditionGroupList = WCGABConditionGroupObj.readConditionGroupList(_value, strErrorCond);
                   }
                   else if(_name.Equals("action", StringComparison.OrdinalIgnoreCase))
                   {
                       _obj._m_aaActionInfo = _AWCGBasicABAction.readABAction(_value);
                   }
                   else if(_name.Equals("pre_trigger", StringComparison.OrdinalIgnoreCase))
                   {
                       if(_obj._m_lActionPreTriggerList == null)
                       {
                           _obj._m_lActionPreTriggerList = new List<WCGABTriggerObj>();
                       }

                       _obj._m_lActionPreTriggerList.AddRange(WCGABTriggerObj.readTriggerList(_value));
                   }
                   else if(_name.Equals("done_trigger", StringComparison.OrdinalIgnoreCase))
                   {
                       if(_obj._m_lActionDoneTriggerList == null)
                       {
                           _obj._m_lActionDoneTriggerList = new List<WCGABTriggerObj>();
                       }

                       _obj._m_lActionDoneTriggerList.AddRange(WCGABTriggerObj.readTriggerList(_value));
                   }
               }
           );

        return obj;
    }
   
}
