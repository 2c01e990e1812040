/*
 * Keeps one activity item wrapper for each activity view that the custom activity manager reports
 * as activated, and discards it when the view is reported inactive. Init registers both callbacks
 * once, and later calls are ignored. The constructor registers the object as a mono task, and deal
 * re-queues itself every half second to walk the wrapper list, where the per-item update only
 * checks for null.
 */
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUICustomActivityWndMgr : _IALBaseMonoTask
{
    /// <summary>
    /// Set by Init so the activation callbacks are registered only once.
    /// </summary>
    private bool _m_bInited;
    /// <summary>
    /// Wrappers in activation order; at most one per view, since DealWndActivated skips views
    /// already present.
    /// </summary>
    private List<WCGGGUIWndActivityPrefabItemWnd> _m_lWndList = null;

    public WCGGGUICustomActivityWndMgr()
    {   
        _m_lWndList = new List<WCGGGUIWndActivityPrefabItemWnd>();

        //增加一个循环事件
        ALMonoTaskMgr.instance.addMonoTask(this);
    }

    #region 外部接口

    public void Init()
    {
        if (_m_bInited)
        {
            return;
        }
        WCGSingleton<WCGCustomActivityMgr>.instance.SetWndActivatedEvent(DealWndActivated);
        WCGSingleton<WCGCustomActivityMgr>.instance.SetWndInactivatedEvent(DealWndInactivated);
        _m_bInited = true;
    }

    /// <summary>
    /// Creates, shows and refreshes a wrapper for a newly activated view. Null views, views already
    /// wrapped, activities with no config entry, and config with activity_type 0 are skipped; the
    /// last case also writes an editor error log.
    /// </summary>
    public void DealWndActivated(WCGGGUIMonoActivityItemWnd _wnd)
    {
        if (null == _wnd)
        {
            return;
        }
        WCGGGUIWndActivityPrefabItemWnd wGWnd = _findItemWnd(_wnd);
        if (null != wGWnd)
        {
            return;
        }
        WCGActivityRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.activityMap.getRef(_wnd.activityId);
        if (null == refObj)
        {
            return;
        }
        if(refObj.activity_type == 0)
        {
            WCGCommon.UnityEditorLog(EWCGLogType.ERROR, "活动配置错误！activity_type： " + refObj.activity_type);
            return;
        }
        wGWnd = new WCGGGUIWndActivityPrefabItemWnd(_wnd);
        _m_lWndList.Add(wGWnd);
        wGWnd.showWnd();
        // false keeps the view visible even when the activity has no current step.
        wGWnd.refresh(false);
    }
    public void DealWndInactivated(WCGGGUIMonoActivityItemWnd _wnd)
    {
        if (null == _wnd)
        {
            return;
        }
        // Removing before discard keeps the list free of discarded wrappers; a view that is not in
        // the list is ignored.
        WCGGGUIWndActivityPrefabItemWnd wGWnd = _removeItemWnd(_wnd);
        if (null == wGWnd)
        {
            return;
        }
        wGWnd.discard();
    }
    #endregion
    public void deal()
    {
        _updateWnds();  
        // Re-queued with a 0.5 second delay, so the update keeps repeating.
        ALMonoTaskMgr.instance.addMonoTask(this, 0.5f);
    }

    #region 窗口数据操作

    protected WCGGGUIWndActivityPrefabItemWnd _findItemWnd(WCGGGUIMonoActivityItemWnd _wndMono) {
        if (null == _wndMono) {
            return null;
        }
        for (int i = 0; i < _m_lWndList.Count; ++i) {
            if (_m_lWndList[i].wnd == _wndMono) {
                return _m_lWndList[i];
            }
        }
        return null;
    }

    protected WCGGGUIWndActivityPrefabItemWnd _removeItemWnd(WCGGGUIMonoActivityItemWnd _wndMono) {
        if (null == _wndMono) {
            return null;
        }
        for (int i = 0; i < _m_lWndList.Count; ++i) {
            if (_m_lWndList[i].wnd == _wndMono) {
                WCGGGUIWndActivityPrefabItemWnd wnd = _m_lWndList[i];
                _m_lWndList.RemoveAt(i);
                return wnd;
            }
        }
        return null;
    }

    #endregion

    private void _updateWnds()
    {
        for (int i = 0; i < _m_lWndList.Count; ++i)
        {
            _update(_m_lWndList[i]);
        }
    }

    protected void _update(WCGGGUIWndActivityPrefabItemWnd _wnd)
    {
        if (null == _wnd)
        {
            return;
        }
        
    }
}
