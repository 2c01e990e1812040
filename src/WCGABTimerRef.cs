/*
 * Represents one timer of an auto-battle config: an id and an ordered list of branches read from
 * ab_n children. When the timer is triggered, the branches are tried in order. The first branch
 * whose condition passes fires its triggers, and the remaining branches are skipped.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class WCGABTimerRef
{
    private long _m_lTimerId;

    private List<WCGABTimerNodeRef> _m_lTimerNodeList;

    public WCGABTimerRef()
    { }

    public long TimerId
    { get { return _m_lTimerId; } }

    public bool tiggerTimer(WCGAutoBattle _ab)
    {
        // The list stays null if the XML had no ab_n children, because it is created lazily only
        // when a child is read.
        if(_m_lTimerNodeList == null)
        {
            return false;
        }
        // First match wins: with branches A, B and C where only B and C pass, B fires and C is
        // never evaluated.
        for(int i = 0; i < _m_lTimerNodeList.Count; ++i)
        {
            if(_m_lTimerNodeList[i].tiggerTimer(_ab))
            {
                return true;
            }
        }

        return false;
    }

    public static WCGABTimerRef read(XmlNode _rootNode, WCGAutoBattleRef _abObj)
    {
        WCGABTimerRef obj = new WCGABTimerRef();
        // The child handler consumes ab_n elements and returns false for any other name. timer_id
        // goes through long.Parse, which throws on a non-numeric value.
        XMLCommonFunc.readXML<WCGABTimerRef>(_rootNode, obj,
               (_obj, _node, _name) =>
               {
                   if(_name.Equals("ab_n", StringComparison.OrdinalIgnoreCase))
                   {
                       WCGABTimerNodeRef nodeRef = WCGABTimerNodeRef.read(_node, _abObj);
                       if(nodeRef != null)
                       {
                           if(_obj._m_lTimerNodeList == null)
                           {
                               _obj._m_lTimerNodeList = new List<WCGABTimerNodeRef>();
                           }
                           _obj._m_lTimerNodeList.Add(nodeRef);
                       }

                       return true;
                   }

                   return false;
               },
               (_obj, _name, _value) =>
               {
                   if(_name.Equals("timer_id", StringComparison.OrdinalIgnoreCase))
                   {
                       _obj._m_lTimerId = long.Parse(_value);
                   }
               }
           );

        return obj;
    }

}
