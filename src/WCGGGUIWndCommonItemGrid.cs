/*
 * A container that either reveals a batch of obtained items one by one or fills its slots with a
 * static list all at once. The showItemList overloads build a queue of WCGItemShowInfo and start a
 * WCGMonoShowGetItemTask. That task re-queues itself each frame and hands the next entry to
 * addItemShow once the previous entry reports isShowDone and half a second has passed. A serial
 * number is bumped on every show and every new queue, so a running task can notice it has been
 * superseded and stop. setItemList instead reuses existing slots in order, adds slots when needed,
 * and removes surplus slots from the end.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = System.Object;


/// <summary>
/// 通用的item展现容器
/// </summary>
public class WCGGGUIWndCommonItemGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonItem, WCGGGUIMonoCommonItemGrid, WCGGGUIWndCommonItem>
{

    /// <summary>
    /// Per-frame task that drives the paced reveal, holding its queue and the serial it was started
    /// with.
    /// </summary>
    public class WCGMonoShowGetItemTask : _IALBaseMonoTask
    {
        private WCGGGUIWndCommonItemGrid itemGridWnd;
        /// <summary>
        /// Checked at the start of every frame; returning true ends the task, for example once the
        /// grid is hidden or its mono window is gone.
        /// </summary>
        private Func<bool> chuckStopFun;

        private List<WCGItemShowInfo> itemDataList = new List<WCGItemShowInfo>();

        /// <summary>
        /// True until the first entry is shown; the first entry skips the half-second wait.
        /// </summary>
        private bool isFirst = true;
        /// <summary>
        /// Serial captured at creation. When it differs from the grid's current serial, a newer
        /// show has started and this task stops.
        /// </summary>
        private long serialize;
        /// <summary>
        /// Real time is used, so the gap between reveals does not depend on the game's time scale.
        /// </summary>
        private float startTime;
        private WCGItemShowInfo nowShowItem;

        /// <summary>
        /// Invoked whenever the task stops, including an early stop caused by the stop function or
        /// a serial change.
        /// </summary>
        private System.Action _m_dDoneAction;
        
        public WCGMonoShowGetItemTask(WCGGGUIWndCommonItemGrid _itemGridWnd, long _serialize,
            List<WCGItemShowInfo> _dataList, Func<bool> _chuckStopFun)
        {
            itemDataList = _dataList;
            itemGridWnd = _itemGridWnd;
            startTime = Time.realtimeSinceStartup;
            chuckStopFun = _chuckStopFun;

            serialize = _serialize;
        }
        
        public WCGMonoShowGetItemTask(WCGGGUIWndCommonItemGrid _itemGridWnd, long _serialize,
            List<WCGItemShowInfo> _dataList, Func<bool> _chuckStopFun, System.Action _doneAction)
        {
            itemDataList = _dataList;
            itemGridWnd = _itemGridWnd;
            startTime = Time.realtimeSinceStartup;
            chuckStopFun = _chuckStopFun;

            serialize = _serialize;
            _m_dDoneAction = _doneAction;
        }

        public void deal()
        {
            // The task stops when the stop function says so, when a newer serial exists, when the
            // queue started empty, or when the last shown entry is done and nothing remains. A
            // done entry with items still queued falls through and waits for the delay instead.
            if (chuckStopFun() ||
                serialize != itemGridWnd.serialize ||
                (isFirst && itemDataList.Count <= 0) ||
                (nowShowItem != null && nowShowItem.isShowDone && itemDataList.Count <= 0))
            {
                // 停止该任务
                if (_m_dDoneAction != null)
                {
                    _m_dDoneAction();
                }
                return;
            }

            if (isFirst)
            {
                // 头一个数据直接获得展示
                isFirst = false;
                nowShowItem = itemDataList[0];
                itemDataList.RemoveAt(0);
                itemGridWnd.addItemShow(nowShowItem);
                // The half-second gap is measured from here. If an entry finishes at 0.2 s, the
                // next appears at about 0.5 s; if it finishes at 0.8 s, the next appears on the
                // following frame.
                startTime = Time.realtimeSinceStartup;
            }
            else if (nowShowItem != null && nowShowItem.isShowDone && Time.realtimeSinceStartup - startTime > 0.5f)
            {
                // 更换数据展示位置
                nowShowItem = itemDataList[0];
                // Reached only when the queue is non-empty, because the stop check above already
                // ends the task for a done entry with an empty queue.
                itemDataList.RemoveAt(0);
                itemGridWnd.addItemShow(nowShowItem);
                startTime = Time.realtimeSinceStartup;
            }

            // 下一帧继续检查
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }
    
    
    // 子item列表
    public List<WCGGGUIWndCommonItem> _m_lItemGroupList;
    // 展示item队列信息
    private List<WCGItemShowInfo> _m_lItemShowInfoList;

    // 流水号
    private long _m_lSerialize;

    // 临时的检索信息
    private WCGItemShowInfo tempItemShowInfo;
    /// <summary>
    /// Scratch reference shared by setRewardGetShow and setItemList; addItemShow declares a local
    /// of the same name instead.
    /// </summary>
    private WCGGGUIWndCommonItem tempItemWnd;

    public WCGGGUIWndCommonItemGrid(WCGGGUIMonoCommonItemGrid _containerMono) : base(_containerMono)
    {
    }

    // 流水号
    public long serialize
    {
        get { return _m_lSerialize; }
    }

    protected override WCGGGUIWndCommonItem _createItemWnd(WCGGGUIMonoCommonItem _itemMono)
    {
        return new WCGGGUIWndCommonItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
        // Every show invalidates tasks started before it, since their stored serial no longer
        // matches.
        _m_lSerialize++;
    }
    
    protected override void _onHideWnd()
    {

    }

    protected override void _onReset()
    {
        _m_lSerialize = 0;
        // Together with the serial reset, clearing this list stops any running task. Its serial no
        // longer matches, and for the ItemData overloads the task's queue is this very list.
        if (_m_lItemShowInfoList != null)
        {
            _m_lItemShowInfoList.Clear();
        }

        if (_m_lItemGroupList != null)
        {
            _m_lItemGroupList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        _m_lSerialize = 0;
        if (_m_lItemShowInfoList != null)
        {
            _m_lItemShowInfoList.Clear();
        }

        if (_m_lItemGroupList != null)
        {
            _m_lItemGroupList.Clear();
        }

        _m_lItemGroupList = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        // Created only when init finds a mono window; addItemShow and setItemList add to and read
        // from it.
        _m_lItemGroupList = new List<WCGGGUIWndCommonItem>();

        _m_lSerialize = 0;

        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onCloseBtnClick);
        // Both buttons only hide the grid, which also ends any running reveal through the task's
        // stop function.
        ALUGUICommon.combineBtnClick(wnd.hideBtn, _onCloseBtnClick);
    }

    private void _onCloseBtnClick(GameObject _go)
    {
        hideWnd();
    }
    
    // 接受一堆物品展示
    public void showItemList(params WCGItemShowInfo[] _itemDataList)
    {
        // The array is copied into a fresh list owned by the task, so _onReset does not clear this
        // queue; the serial reset still stops the task.
        _m_lSerialize++;
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoShowGetItemTask(this, _m_lSerialize,
            new List<WCGItemShowInfo>(_itemDataList),
            () => wnd == null || !isShow));
    }
    
    // 接受一堆物品展示
    public void showItemList(ItemData _itemData, Action _doneAction = null)
    {
        if (null == _itemData)
        {
            return;
        }
        _m_lSerialize++;
        // A new list on each call; the task shares it, so _onReset's Clear empties the running
        // queue.
        _m_lItemShowInfoList = new List<WCGItemShowInfo>();
        _m_lItemShowInfoList.Add(new WCGItemShowInfo(_itemData, null));
        
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoShowGetItemTask(this, _m_lSerialize, _m_lItemShowInfoList,
            () => wnd == null || !isShow, _doneAction));
    }
    
    // 接受一堆物品展示
    public void showItemList(ItemData[] _itemDataList, Action _doneAction = null)
    {
        _m_lSerialize++;
        _m_lItemShowInfoList = new List<WCGItemShowInfo>();

        ItemData tempItemData = null;
        for (int i = 0; i < _itemDataList.Length; i++)
        {
            tempItemData = _itemDataList[i];
            // Items without reference data are dropped, and so are zero-count items unless they
            // are cards or card chips. A 0-count item of another type is skipped, while a 0-count
            // card still shows.
            var tempRefObj = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(tempItemData.uniformId);
            if (tempRefObj == null)
                continue;
            if ((tempItemData.getCount() == 0 && tempRefObj.type != EWCGItemType.CARD_CHIP && tempRefObj.type != EWCGItemType.CARD))
                continue;
            _m_lItemShowInfoList.Add(new WCGItemShowInfo(_itemDataList[i], null));
        }
        // If every entry was filtered out, the task stops on its first frame and still calls
        // _doneAction.
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoShowGetItemTask(this, _m_lSerialize, _m_lItemShowInfoList,
            () => wnd == null || !isShow, _doneAction));
    }

    // 展开展现
    public void addItemShow(WCGItemShowInfo _itemShowInfo)
    {
        // addItemWnd comes from the container base. When it yields nothing, the entry is marked
        // done so the queue can move on.
        var tempItemWnd = addItemWnd();
        if (tempItemWnd == null)
        {
            _itemShowInfo.setShowDone();
            return;
        }
        // Moved to the last sibling position so the newest item appears at the end of the layout.
        tempItemWnd.getGameObj().transform.SetAsLastSibling();

        _m_lItemGroupList.Add(tempItemWnd);
        // When toItem is set, it is what gets displayed; item is still used for the card-chip
        // check below.
        if (_itemShowInfo.toItem == null)
        {
            tempItemWnd.setItem(_itemShowInfo.item, _itemShowInfo.ValueFixTypeList, true);
        }
        else
        {
            tempItemWnd.setItem(_itemShowInfo.toItem, _itemShowInfo.ValueFixTypeList, true);
        }

        // A card chip whose source count exceeds its count by exactly one (for example, source 5
        // and count 4) queues the first-unlock node, and the entry counts as done only when that
        // node calls back. Any other item is done at once.
        if (_itemShowInfo.item.getItemType() == EWCGItemType.CARD_CHIP && _itemShowInfo.item.getSrcCount()-_itemShowInfo.item.getCount() == 1)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueCardFirstUnlockNode(_itemShowInfo.item.subId, () =>
            {
                _itemShowInfo.setShowDone();
            }));
        }
        else
        {
            _itemShowInfo.setShowDone();
        }
    }
    
    public void setRewardGetShow(string _str)
    {
        if (_m_lItemGroupList == null)
            return;

        for (int i = 0; i < _m_lItemGroupList.Count; i++)
        {
            // Plays the named animation on every current slot, skipping null entries.
            tempItemWnd = _m_lItemGroupList[i];
            if (tempItemWnd == null)
                continue;
            tempItemWnd.playerAnimation(_str);
        }
    }

    /// <summary>
    /// Fills slots synchronously, with no paced reveal. _delegate runs once at the end, and also
    /// when the array is null, in which case existing slots are left untouched.
    /// </summary>
    public void setItemList(bool _prefix, System.Action _delegate, params ItemData[] _itemDataList)
    {
        if (_itemDataList == null)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }
        
        ItemData tempItemData = null;
        int tempPos = 0;
        for (int i = 0; i < _itemDataList.Length; i++)
        {
            tempItemData = _itemDataList[i];
            if (null == tempItemData)
            {
                continue;
            }

            // The slot index follows tempPos, not i, so a null entry is skipped without leaving a
            // gap in the filled slots.
            if (tempPos >= _m_lItemGroupList.Count)
            {
                tempItemWnd = addItemWnd();
                if (tempItemWnd == null)
                {
                    // If no slot can be created, tempPos does not advance, so the next entry
                    // retries the same position.
                    continue;
                }
                _m_lItemGroupList.Add(tempItemWnd);
            }
            else
            {
                tempItemWnd = _m_lItemGroupList[tempPos];
            }
            
            // The cast selects the setItem overload that takes a fix list and passes null for that
            // list.
            tempItemWnd.setItem(tempItemData, (List<Common.ZALSALIO_UniformItemFix>)null, _prefix);
            tempPos++;
        }
        
        
        // Removes surplus slots from the end; for example, 5 slots and 3 filled entries remove
        // indexes 4 and then 3.
        for (int i = _m_lItemGroupList.Count; i > tempPos; i--)
        {
            removeItemWnd(_m_lItemGroupList[i - 1]);
            _m_lItemGroupList.RemoveAt(i - 1);
        }

        if (_delegate != null)
        {
            _delegate();
        }
    }

    /// <summary>
    /// Uses the same slot reuse as the ItemData version, but passes each ItemShowData to setItem
    /// with only the prefix flag.
    /// </summary>
    public void setItemList(bool _prefix, System.Action _delegate, params ItemShowData[] _itemDataList)
    {
        if (_itemDataList == null)
        {
            if (_delegate != null)
            {
                _delegate();
            }
            return;
        }
        
        ItemShowData tempItemData = null;
        int tempPos = 0;
        for (int i = 0; i < _itemDataList.Length; i++)
        {
            tempItemData = _itemDataList[i];
            if (null == tempItemData)
            {
                continue;
            }

            if (tempPos >= _m_lItemGroupList.Count)
            {
                tempItemWnd = addItemWnd();
                if (tempItemWnd == null)
                {
                    continue;
                }
                _m_lItemGroupList.Add(tempItemWnd);
            }
            else
            {
                tempItemWnd = _m_lItemGroupList[tempPos];
            }
            
            tempItemWnd.setItem(tempItemData, _prefix);
            tempPos++;
        }
        for (int i = _m_lItemGroupList.Count; i > tempPos; i--)
        {
            removeItemWnd(_m_lItemGroupList[i - 1]);
             _m_lItemGroupList.RemoveAt(i - 1);
        }

        if (_delegate != null)
        {
            _delegate();
        }
    }
}
