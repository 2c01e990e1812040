/*
 * Shows a popup that lists tasks by instance id through a task-info grid. Callers pass the ids
 * with setTaskList after the window has been built. Both close buttons roll the GUI queue back to
 * the new-task-notice node.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndNewTaskNotice : _AWCGGGUIBasicWnd<WCGGGUIMonoNewTaskNotice>
{
    private WCGGGUIWndTaskInfoGrid _m_wTaskGridWnd;

    protected WCGGGUIWndNewTaskNotice()
        : base(EALUIWndLayer.NORMAL)
    {

    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoNewTaskNotice.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoNewTaskNotice.objName; }
    }

   
    /// <summary>
    /// Created eagerly; the getter's null check builds a new one only if this field has been
    /// cleared.
    /// </summary>
    private static WCGGGUIWndNewTaskNotice _g_instance = new WCGGGUIWndNewTaskNotice();
    public static WCGGGUIWndNewTaskNotice instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndNewTaskNotice();
            }
            return _g_instance;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onShowWnd()
    {
        // Showing the window only reshows the grid; the list stays as the last setTaskList call
        // left it.
        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.showWnd();
        }
    }

    protected override void _onHideWnd()
    {

    }
   
    protected override void _onReset()
    {
        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.resetWnd();
        }        
    }

    protected override void _onDiscard()
    {
        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.discard();
        }
        // Nulled so later show, reset and setTaskList calls skip the grid until _onWndInitDone
        // builds it again.
        _m_wTaskGridWnd = null;        
    }
   
    protected override void _onWndInitDone()
    {
        if (null == wnd) { return; }
       
        if (wnd.monoTaskGrid != null)
        {
            _m_wTaskGridWnd = new WCGGGUIWndTaskInfoGrid(wnd.monoTaskGrid);
        }
        
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseButton);
        ALUGUICommon.combineBtnClick(wnd.btnQuit, _onClickCloseButton);
    }  

    // public
    public void setTaskList(List<Int64> _taskList)
    {
        // Does nothing if the grid has not been built, so ids passed before init done are dropped.
        if (_m_wTaskGridWnd != null)
        {
            _m_wTaskGridWnd.setTaskList(_taskList);
        }
    }

    // *************************** LSHMessage ***************************

    private void _onClickCloseButton(GameObject _go)
    {
        // Closing rolls the GUI queue back by node type rather than hiding the window directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIAddQueueNewTaskNoticeNode));
    }
}
