/*
 * Holds the client-side state of one growth-plan stage and of each task node inside it, built from
 * their config records. GrowUpProgressInfo makes one GrowUpProgressNodeInfo for every non-null
 * config node. The caller then feeds in server state through SetTakeState and SetNodeState, or
 * resets the whole stage with SetAllComplete or SetNoTouch. A node's state is worked out on demand
 * from its counter, its taken flag, its counter target and a completion condition checked through
 * the tutorial-condition singleton. dealGoTo turns a node into navigation: a lock tip, tutorial
 * effects or a queued view.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrowUpProgressNodeInfo
{
    private WCGGrowUpNodeRefObj _m_ref = null;
    private long _m_lCounter = 0;
    /// <summary>
    /// Starts true, so a node that never receives server data counts as already taken and
    /// CheckIsChgToComplete reports false for it.
    /// </summary>
    private bool _m_hasTook = true;
    public GrowUpProgressNodeInfo(WCGGrowUpNodeRefObj _ref)
    {
        _m_ref = _ref;
        _m_lCounter = 0;
        _m_hasTook = true;
    }

    public long Id { get { return null == _m_ref ? 0 : _m_ref.id; } }

    public WCGGrowUpNodeRefObj RefObj { get { return _m_ref; } }
    /// <summary>
    /// 判断是否需要完成预备事件
    /// </summary>
    public bool CheckIsChgToComplete()
    {
        // True only for an untaken node whose condition is enabled and whose counter has reached
        // its target; for example counter 5, target 5, untaken and enabled gives true, but counter
        // 4 gives false.
        if (_m_hasTook)
        {
            return false;
        }
        if (_m_ref == null)
        {
            return false;
        }
        if (WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_ref.complete_condition) && _m_lCounter >= _m_ref.counter_target_num)
        {
            return true;
        }
        return false;
    }

    public void SetState(long _counter, bool _hasTook)
    {
        _m_lCounter = _counter;
        _m_hasTook = _hasTook;
    }
    /// <summary>
    /// The UNREACH test runs last and overrides the others, so a taken node below its target still
    /// reports UNREACH; counter 3 of 5 taken gives UNREACH, 5 of 5 untaken and enabled gives REACH,
    /// 5 of 5 taken gives RECIEVED.
    /// </summary>
    public EWCGTaskState GetState()
    {
        EWCGTaskState state = EWCGTaskState.RECIEVED;
        if (!_m_hasTook)
        {
            state = EWCGTaskState.REACH;
        }
        if (_m_lCounter < _m_ref.counter_target_num || !WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_m_ref.complete_condition))
        {
            state = EWCGTaskState.UNREACH;
        }
        return state;
    }
    /// <summary>
    /// 处理前往
    /// </summary>
    public void dealGoTo()
    {
        // The checks run in a fixed order: the lock check first, then the tutorial-effect list,
        // then the plain view jump, and at most one action runs.
        if (null == _m_ref)
        {
            return;
        }

        // NONE skips the lock check. A locked function shows a tip with its unlock level and
        // stops.
        if (_m_ref.unlock_func != EWCGLockFuncType.NONE &&
            !WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(_m_ref.unlock_func))
        {
            WCGGGUIWndCenterTips.instance.showTextInfo(string.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_soon_" + _m_ref.unlock_func), WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(_m_ref.unlock_func)));
            return;
        }
        if (null != _m_ref.go_to_deal_info_list &&
           _m_ref.go_to_deal_info_list.Count > 0)
        {
            // The effects are timed with the running battle's next logic time, or with 0 when no
            // stage battle instance exists.
            long curTimeMS = null != _AWCGGStageBattle.instance ? _AWCGGStageBattle.instance.BattleMgr._nextLogicTimeMS : 0;

            WCGTutorialEffectDealMgr.instance.dealTutorialEffect(_m_ref.go_to_deal_info_list, null, curTimeMS);
        }
        else if (_m_ref.go_to != EWCGUIViewType.NONE &&
                 WCGGStageMain.instance.judgeViewEnterEnable(_m_ref.go_to))
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(_m_ref.go_to));
        }
    }
}

public class GrowUpProgressInfo
{
    private WCGGrowUpProgressRefObj _m_ref = null;

    private bool _m_isFetched = false;

    private List<GrowUpProgressNodeInfo> _m_nodeList;
    /// <summary>
    /// The stage reward starts as fetched, and null config nodes are skipped, so NodeList can be
    /// shorter than the config node_list.
    /// </summary>
    public GrowUpProgressInfo(WCGGrowUpProgressRefObj _ref)
    {
        _m_ref = _ref;
        _m_isFetched = true;
        _m_nodeList = new List<GrowUpProgressNodeInfo>();
        if (null != _ref && null != _ref.node_list)
        {
            GrowUpProgressNodeInfo nodeInfo = null;
            for (int i = 0; i < _ref.node_list.Count; i++)
            {
                if (null == _ref.node_list[i])
                {
                    continue;
                }
                nodeInfo = new GrowUpProgressNodeInfo(_ref.node_list[i]);
                _m_nodeList.Add(nodeInfo);
            }
        }
    }

    public long Level { get { return null == _m_ref ? 0 : _m_ref.level; } }
    public long NextLevel { get { return null == _m_ref ? 0 : _m_ref.next_level; } }
    public long RewardId { get { return null == _m_ref ? 0 : _m_ref.reward_id; } }
    public bool IsFetched { get { return _m_isFetched; } }

    public List<GrowUpProgressNodeInfo> NodeList { get { return _m_nodeList; } }

    public WCGGrowUpProgressRefObj RefObj { get { return _m_ref; } }

    public void SetTakeState(bool _fetch)
    {
        _m_isFetched = _fetch;
    }

    /// <summary>
    /// Only the first node whose Id matches is updated; an unknown id is ignored without any
    /// signal.
    /// </summary>
    public void SetNodeState(long _nodeId, long _counter, bool _hasTook)
    {
        if (null == _m_nodeList)
        {
            return;
        }
        for (int i = 0; i < _m_nodeList.Count; i++)
        {
            if (_m_nodeList[i] == null || _m_nodeList[i].Id != _nodeId)
            {
                continue;
            }
            _m_nodeList[i].SetState(_counter, _hasTook);
            break;
        }
    }

    /// <summary>
    /// Each node gets counter 1 and taken true, so it reports RECIEVED only if its target is at
    /// most 1 and its condition is enabled; a node with target 3 still reports UNREACH.
    /// </summary>
    public void SetAllComplete()
    {
        _m_isFetched = true;

        if (null == _m_nodeList)
        {
            return;
        }

        for (int i = 0; i < _m_nodeList.Count; i++)
        {
            if (_m_nodeList[i] == null)
            {
                continue;
            }
            _m_nodeList[i].SetState(1, true);
        }
    }

    public void SetNoTouch()
    {
        // This is the reverse of SetAllComplete: the stage reward is unfetched and every node has
        // counter 0 and is untaken.
        _m_isFetched = false;

        if ((null == _m_nodeList))
        {
            return;
        }

        for (int i = 0; i < _m_nodeList.Count; i++)
        {
            if (_m_nodeList[i] == null)
            {
                continue;
            }
            _m_nodeList[i].SetState(0, false);
        }
    }

    /// <summary>
    /// 是否全部完成
    /// </summary>
    public bool IsAllComplete()
    {
        // The stage reward must be fetched first; after that, an empty node list counts as
        // complete and null entries are skipped.
        if (!_m_isFetched)
        {
            return false;
        }

        if (_m_nodeList == null || _m_nodeList.Count == 0)
        {
            return true;
        }

        for (int i = 0; i < _m_nodeList.Count; i++)
        {
            if (_m_nodeList[i] == null)
            {
                continue;
            }
            if (_m_nodeList[i].GetState() != EWCGTaskState.RECIEVED)
            {
                return false;
            }
        }
        return true;
    }
}
