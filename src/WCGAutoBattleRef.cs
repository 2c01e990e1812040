/*
 * Parsed auto-battle configuration for one id. read turns an XML string into top-level decision
 * nodes (ab_n), timers (ab_t), init trigger groups (init_trigger) and the run interval. At runtime
 * WCGAutoBattle calls initAB, then dealAutoBattle on each throttled tick and triggerTimer by id,
 * and each delegates to the matching list. The node serial counter lives here, so every node read
 * for this config, nested or not, draws from one sequence.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGAutoBattleRef
{
    private long _m_lAutoBattleId;

    private List<WCGABTriggerInfo> _m_lABInitTriggerList;

    private List<WCGAutoBattleNodeRef> _m_lAutoBattleNodeList;

    private List<WCGABTimerRef> _m_lABTimerList;

    /// <summary>
    /// Next node serial; starts at 1 and only grows through makeNodeSerialize.
    /// </summary>
    private int _m_iABNodeSerializeMaker;

    /// <summary>
    /// Minimum gap between decision runs, compared with differences of ALCommon.getNowTimeMill in
    /// WCGAutoBattle.deal; 1000 unless the XML sets ab_interval.
    /// </summary>
    private long _m_dealInterval;

    public WCGAutoBattleRef(long _abId)
    {
        _m_lAutoBattleId = _abId;
        _m_lABInitTriggerList = null;
        _m_lAutoBattleNodeList = null;
        _m_lABTimerList = null;

        _m_iABNodeSerializeMaker = 1;

        _m_dealInterval = 1000;
    }

    public long DealInterval
    {
        get
        {
            return _m_dealInterval;
        }
    }

	public long autoBattleId {
		get
        {
			return _m_lAutoBattleId;
		}
	}

    /// <summary>
    /// Post-increment: each read returns the current value and advances it, so the first call
    /// yields 1 and the next 2. Reading this property therefore has a side effect.
    /// </summary>
    public int makeNodeSerialize
    { get { return _m_iABNodeSerializeMaker++; } }

    public void initAB(WCGAutoBattle _ab)
    {
        WCGABTriggerInfo.dealTrigger(_m_lABInitTriggerList, _ab);
    }

    /// <summary>
    /// Same pre-order search as findChildNode, applied across the top-level nodes in list order.
    /// </summary>
    public WCGAutoBattleNodeRef findNode(int _serialize)
    {
        if(_m_lAutoBattleNodeList == null)
        {
            return null;
        }

        WCGAutoBattleNodeRef obj = null;
        for(int i = 0; i < _m_lAutoBattleNodeList.Count; ++i)
        {
            obj = _m_lAutoBattleNodeList[i];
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

        return null;
    }

    /// <summary>
    /// The top-level nodes act as a priority list: the first that returns true ends the tick. Later
    /// nodes are not visited at all, so their pre triggers do not fire either.
    /// </summary>
    public bool dealAutoBattle(WCGAutoBattle _ab)
    {
        if(_m_lAutoBattleNodeList == null)
        {
            return false;
        }

        WCGAutoBattleNodeRef abNode = null;
        for(int i = 0; i < _m_lAutoBattleNodeList.Count; ++i)
        {
            abNode = _m_lAutoBattleNodeList[i];
            if(abNode == null)
            {
                continue;
            }

            if(abNode.dealAutoBattle(_ab))
            {
                return true;
            }
        }

        return false;
    }


    public bool triggerTimer(WCGAutoBattle _ab, long _timerId)
    {
        if(_m_lABTimerList == null)
        {
            return false;
        }

        WCGABTimerRef obj = null;
        // Only the first timer with a matching id is used, and its result is returned even when
        // false, so a later timer with the same id is never tried.
        for(int i = 0; i < _m_lABTimerList.Count; ++i)
        {
            obj = _m_lABTimerList[i];
            if(obj.TimerId == _timerId)
            {
                return obj.tiggerTimer(_ab);
            }
        }

        return false;
    }

    public static WCGAutoBattleRef read(string _xmlStr, long _abId)
    {
        WCGAutoBattleRef obj = new WCGAutoBattleRef(_abId);
        XMLCommonFunc.readXML<WCGAutoBattleRef>(_xmlStr, obj,
               (_obj, _node, _name) =>
               {
                   if(_name.Equals("ab_n", StringComparison.OrdinalIgnoreCase))
                   {
                       WCGAutoBattleNodeRef nodeRef = WCGAutoBattleNodeRef.read(_node, obj);
                       if(nodeRef != null)
                       {
                           if(_obj._m_lAutoBattleNodeList == null)
                           {
                               _obj._m_lAutoBattleNodeList = new List<WCGAutoBattleNodeRef>();
                           }
                           _obj._m_lAutoBattleNodeList.Add(nodeRef);
                       }

                       return true;
                   }
                   if(_name.Equals("ab_t", StringComparison.OrdinalIgnoreCase))
                   {
                       WCGABTimerRef timerRef = WCGABTimerRef.read(_node, obj);
                       if(_obj._m_lABTimerList == null)
                       {
                           _obj._m_lABTimerList = new List<WCGABTimerRef>();
                       }
                       _obj._m_lABTimerList.Add(timerRef);

                       return true;
                   }
                   if(_name.Equals("init_trigger", StringComparison.OrdinalIgnoreCase))
                   {
                       if(_obj._m_lABInitTriggerList == null)
                       {
                           _obj._m_lABInitTriggerList = new List<WCGABTriggerInfo>();
                       }

                       _obj._m_lABInitTriggerList.Add(WCGABTriggerInfo.readTriggerInfo(_node, obj));
                       return true;
                   }

                   return false;
               },
               (_obj, _name, _value) =>
               {
                   // A mismatched ab_id only logs an error, and the object keeps the id passed in.
                   // long.Parse and int.Parse throw on non-numeric values, and ab_interval is
                   // widened from int to long.
                   if(_name.Equals("ab_id", StringComparison.OrdinalIgnoreCase))
                   {
                       if(long.Parse(_value) != _abId)
                       {
                           Debug.LogError(string.Format("ab_id in xml file does not equals to resource id {0}", _abId));
                       }
                   }
                   if(_name.Equals("ab_interval", StringComparison.OrdinalIgnoreCase))
                   {
                       obj._m_dealInterval = int.Parse(_value);
                   }
               }
           );

        return obj;
    }
}
