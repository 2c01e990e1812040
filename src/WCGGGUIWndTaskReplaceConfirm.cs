/*
 * Shows a confirmation dialog with a task's current reference data beside a replacement, then
 * reports the player's choice to the task manager. One shared instance is built eagerly, and a
 * caller fills it through either refreshWindow overload. Callbacks chained through
 * regDelegateOnWndHide fire once on hide and are then cleared. Confirm and cancel both roll back
 * the dialog's queue node first, then send reqConfrimSwitchTask for the stored instance with true
 * or false. The return button only rolls back.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 
/// 任务替换确认界面
/// 
/// Time: 2014-03-24 21:10
/// 
/// </summary>
public class WCGGGUIWndTaskReplaceConfirm : _AWCGGGUIBasicWnd<WCGGGUIMonoTaskReplaceConfirm>
{
	private static WCGGGUIWndTaskReplaceConfirm _g_instance = new WCGGGUIWndTaskReplaceConfirm();
	public static WCGGGUIWndTaskReplaceConfirm instance
	{
		get
		{
			if (null == _g_instance)
			{
				_g_instance = new WCGGGUIWndTaskReplaceConfirm();
			}

			return _g_instance;
		}
	}
	protected WCGGGUIWndTaskReplaceConfirm() : base(EALUIWndLayer.NORMAL)
	{
	}

	// =========================================================================================================
	// ABasicWnd 相关
	// =========================================================================================================
	// ============================================================
	// AGGBasicWnd 重载
	// ============================================================
	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoTaskReplaceConfirm.assetPath;
		}
	}

	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoTaskReplaceConfirm.objName;
		}
	}

	protected override ALResourceCore _resourceCore
	{
		get
		{
			return WCGGameResCore.instance;
		}
	}

	protected override void _onShowWnd()
	{

	}

	protected override void _onHideWnd()
	{
		// Hide callbacks are called once and dropped, so each showing needs its own registration.
		if (this._m_dOnWndHide != null)
		{
			_m_dOnWndHide();
			_m_dOnWndHide = null;
		}
	}

	protected override void _onReset()
	{
		if (this._m_wSrcTaskItem != null)
		{
			this._m_wSrcTaskItem.resetWnd();
		}

		if (this._m_wDestTaskItem != null)
		{
			this._m_wDestTaskItem.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		if (this._m_wSrcTaskItem != null)
		{
			this._m_wSrcTaskItem.discard();
		}
		this._m_wSrcTaskItem = null;

		if (this._m_wDestTaskItem != null)
		{
			this._m_wDestTaskItem.discard();
		}
		this._m_wDestTaskItem = null;

		this._m_dOnWndHide = null;
	}

	protected override void _onWndInitDone()
	{
		if (null == this.wnd)
		{
			return;
		}

		if (null != this.wnd.monoSrcTask)
		{
			// Two instances of the same info widget show the old task and the replacement.
			this._m_wSrcTaskItem = new WCGGGUIWndTaskInfo(this.wnd.monoSrcTask);
		}

		if (null != this.wnd.monoDestTask)
		{
			this._m_wDestTaskItem = new WCGGGUIWndTaskInfo(this.wnd.monoDestTask);
		}

		// 返回
		ALUGUICommon.combineBtnClick(this.wnd.btnReturn, _onClickReturn);

		// 取消
		ALUGUICommon.combineBtnClick(this.wnd.btnCancel, _onClickCancelButton);

		// 确认
		ALUGUICommon.combineBtnClick(this.wnd.btnConfirm, _onClickConfirmButton);
	}

	// =========================================================================================================
	// 对外方法
	// =========================================================================================================
	private System.Action _m_dOnWndHide;			// 界面回退关闭回调

	private WCGGGUIWndTaskInfo _m_wSrcTaskItem;		// 任务信息窗口
	private WCGGGUIWndTaskInfo _m_wDestTaskItem;

	private WCGTaskInfo _m_tiTaskInfo;

	/// <summary>
	/// 
	/// 刷新界面
	/// 
	/// </summary>
	/// <param name="_srcTask"></param>
	/// <param name="_toBeReplaceTaskId"></param>
	public void refreshWindow(WCGTaskInfo _srcTask, long _toBeReplaceTaskId)
	{
		// The task is stored before the null check, so a null source clears it and later confirm
		// or cancel clicks send nothing.
		this._m_tiTaskInfo = _srcTask;

        if (_srcTask == null)
        {
            return;
        }

		// 原来任务的信息
		if (this._m_wSrcTaskItem != null)
		{
			this._m_wSrcTaskItem.setTaskItem(_srcTask.refData, false);
		}

		// The replacement is looked up by reference id in taskMap. An unknown id leaves the
		// destination widget with whatever it showed before.
		WCGTaskRefObj _nextRefTask = WCGSingleton<WCGRefCoreMgr>.instance.taskMap.getRef(_toBeReplaceTaskId);
		if (_nextRefTask != null && this._m_wDestTaskItem != null)
		{
			this._m_wDestTaskItem.setTaskItem(_nextRefTask, false);
		}
	}

	public void refreshWindow(WCGTaskInfo _srcTask, WCGTaskRefObj _destTaskRef)
	{
		this._m_tiTaskInfo = _srcTask;

		if (_srcTask == null)
		{
			return;
		}

		// 原来任务的信息
		if (this._m_wSrcTaskItem != null)
		{
			this._m_wSrcTaskItem.setTaskItem(_srcTask.refData, false);
		}

		// 替换任务的信息
		if (this._m_wDestTaskItem != null)
		{
			// This overload takes the replacement reference directly instead of looking it up by
			// id.
			this._m_wDestTaskItem.setTaskItem(_destTaskRef, false);
		}
	}

	public void regDelegateOnWndHide(Action _action)
	{
		if (_action == null)
		{
			return;
		}

		// Further registrations are chained, so all of them run in registration order on the next
		// hide.
		if (this._m_dOnWndHide == null)
		{
			this._m_dOnWndHide = _action;
		}
		else
		{
			this._m_dOnWndHide += _action;
		}
	}

	
	// ============================================================
	// 内部方法
	// ============================================================
	private void _onClickReturn(GameObject _gp)
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueTaskReplaceConfirmNode));
	}

	private void _onClickCancelButton(GameObject _gp)
	{
		// The queue node is rolled back before the null check, so the dialog closes even when no
		// task is stored.
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueTaskReplaceConfirmNode));
		if (_m_tiTaskInfo == null)
		{
			return;
		}

		// Cancel sends false for this instance, while confirm sends the same request with true.
		WCGSingleton<WCGTaskMgr>.instance.reqConfrimSwitchTask(_m_tiTaskInfo.instanceId, false);
	}

	private void _onClickConfirmButton(GameObject _gp)
	{
		WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueTaskReplaceConfirmNode));
		if (_m_tiTaskInfo == null)
		{
			return;
		}
		WCGSingleton<WCGTaskMgr>.instance.reqConfrimSwitchTask(_m_tiTaskInfo.instanceId, true);
	}
}
