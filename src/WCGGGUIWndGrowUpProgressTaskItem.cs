/*
 * Shows one grow-up progress node: its translated description, its reward items, and a go-to,
 * fetch or fetched marker chosen from the node's task state. The state is refreshed on show, on
 * player parameter changes and when the progress manager raises its sub-task state event, and that
 * subscription lasts only while the item is shown. Fetch sends a reward request for the node id to
 * the progress manager, while go-to is handled by the node itself.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndGrowUpProgressTaskItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoGrowUpProgressTaskItem> 
{
    private WCGGGUIWndTaskRewardGrid _m_wItemGrid;
    /// <summary>
    /// The node last given to SetData; it stays null until then, so state refreshes and clicks do
    /// nothing.
    /// </summary>
    private GrowUpProgressNodeInfo _m_nodeInfo;

    public WCGGGUIWndGrowUpProgressTaskItem(WCGGGUIMonoGrowUpProgressTaskItem _wnd) : base(_wnd){}

    protected override void _onShowWnd() {
        WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.AcSubTaskStateChg += _refreshState;
        WinMsg.RegisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerParamChg);
        _refreshState();
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.AcSubTaskStateChg -= _refreshState;
        WinMsg.UnregisterMsg(WinMsgType.ON_PLAYER_PARAM_CHANGE, this._onPlayerParamChg);
    }

    protected override void _onReset()
    {
        if (null != _m_wItemGrid)
        {
            _m_wItemGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if (null != _m_wItemGrid)
        {
            _m_wItemGrid.discard();
        }
        _m_wItemGrid = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd) { return; }
        if (wnd.monoItemGrid != null) {
            _m_wItemGrid = new WCGGGUIWndTaskRewardGrid(wnd.monoItemGrid);
        }
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.goGoTo, _onClickGoTo);
        GarvaFen.ALUGUICommon.combineBtnClick(wnd.goFetch, _onClickFetch);
    }

    public void SetData(GrowUpProgressNodeInfo _nodeInfo) {
        if (null == _nodeInfo || null == _nodeInfo.RefObj) {
            return;
        }
        // For the same node only the markers need updating; the description and rewards are
        // rebuilt only when the node changes.
        if (_m_nodeInfo == _nodeInfo) {
            _refreshState();
            return;
        }
        _m_nodeInfo = _nodeInfo;
        _refreshState();
        GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtDesc, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_nodeInfo.RefObj.desc));
        if (null != _m_wItemGrid) {
            List<ItemShowData> ls = new List<ItemShowData>();
            // findItemList fills ls from the reward id, and the grid receives an array copy of it.
            ItemShowData.findItemList(_nodeInfo.RefObj.reward_id, ls);
            _m_wItemGrid.setItemList(false, ls.ToArray());
        }
    }

    private void _refreshState() {
        if (null == wnd || null == _m_nodeInfo) {
            return;
        }
        EWCGTaskState state = _m_nodeInfo.GetState();
        // The buttons double as markers: at most one of go-to, fetch and fetched is visible, and
        // any other state hides all three.
        ALUGUICommon.setGameObjEnable(wnd.goGoTo, state == EWCGTaskState.UNREACH);
        ALUGUICommon.setGameObjEnable(wnd.goFetch, state == EWCGTaskState.REACH);
        ALUGUICommon.setGameObjEnable(wnd.goFetched, state == EWCGTaskState.RECIEVED);
    }

    /// <summary>
    /// This overload takes a task id and refreshes only when the id matches this node.
    /// </summary>
    private void _refreshState(long _taskId) {
        if (null == _m_nodeInfo || _m_nodeInfo.Id != _taskId) {
            return;
        }
        _refreshState();
    }

    private void _onPlayerParamChg(params object[] _objs) {
        _refreshState();
    }

    private void _onClickGoTo(GameObject _go) {
        if (null == _m_nodeInfo) {
            return;
        }
        _m_nodeInfo.dealGoTo();
    }
    
    private void _onClickFetch(GameObject _go) {
        if (null == _m_nodeInfo) {
            return;
        }
        WCGSingleton<LANRARIAGrowUpProgressMgr>.instance.ReqTaskSubTaskReward(_m_nodeInfo.Id);
    }
}
