/*
 * Displays the test battle log in a scrolling grid on the ADDITION layer. The grid gets each
 * entry's text from WCGTestBattleOpMgr.getBattleLog. Its item count is set from the manager's list
 * on show and afterward follows the manager's count-update event. The clear button asks the
 * manager to clear its log.
 */
using System;
using UnityEngine;
using GarvaFen;

/// <summary>
/// 
/// 测试战斗日志显示界面
/// 
/// Time: 2014-2-25 14:54
/// 
/// </summary>
public class WCGGGUIWndTestBattleLog : _AWCGGGUIBasicWnd<WCGGGUIMonoTestBattleLog>
{
	private static WCGGGUIWndTestBattleLog _g_instance = new WCGGGUIWndTestBattleLog();
	public static WCGGGUIWndTestBattleLog instance
	{
		get
		{
			if (_g_instance == null)
			{
				_g_instance = new WCGGGUIWndTestBattleLog();
			}

			return _g_instance;
		}
	}
	protected WCGGGUIWndTestBattleLog() : base(EALUIWndLayer.ADDITION)
	{
	}

	// =========================================================================================================
	// 内部成员
	// =========================================================================================================
	private WCGGGUIWndTestBattleTextGridListCache _m_wTestBattleTextGrid;

	// =========================================================================================================
	// AGGBasicWnd 相关
	// =========================================================================================================
	// ============================================================
	// AGGBasicWnd 方法
	// ============================================================
	protected override string _monoAssetPath
	{
		get
		{
			return WCGGGUIMonoTestBattleLog.assetPath;
		}
	}

	protected override string _monoObjName
	{
		get
		{
			return WCGGGUIMonoTestBattleLog.objName;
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
		// The count is set only when the manager has a log list; otherwise the grid is left as it
		// was.
		if (this._m_wTestBattleTextGrid != null
			&& WCGSingleton<WCGTestBattleOpMgr>.instance.testBattleLogList != null)
		{
			this._m_wTestBattleTextGrid.showWnd();
			this._m_wTestBattleTextGrid.setItemCount(WCGSingleton<WCGTestBattleOpMgr>.instance.testBattleLogList.Count);
		}
	}

	protected override void _onHideWnd()
	{

	}

	protected override void _onReset()
	{
		if (_m_wTestBattleTextGrid != null)
		{
			_m_wTestBattleTextGrid.resetWnd();
		}
	}

	protected override void _onDiscard()
	{
		if (this._m_wTestBattleTextGrid != null)
		{
			this._m_wTestBattleTextGrid.discard();
		}
		this._m_wTestBattleTextGrid = null;
	}

	protected override void _onWndInitDone()
	{
		if (null == this.wnd)
		{
			return;
		}

		if (null != this.wnd.testBattleLogGrid)
		{
			this._m_wTestBattleTextGrid = new WCGGGUIWndTestBattleTextGridListCache(this.wnd.testBattleLogGrid);
			// Entry text comes from this manager function rather than from data passed into the
			// grid.
			this._m_wTestBattleTextGrid.SetTextFunc(WCGSingleton<WCGTestBattleOpMgr>.instance.getBattleLog);

			// Count updates reported by the manager go straight to the grid's setItemCount while
			// this grid exists.
			WCGSingleton<WCGTestBattleOpMgr>.instance.onUpdateTestBattleLogCount += this._m_wTestBattleTextGrid.setItemCount;
		}

		// 清空日志
		ALUGUICommon.combineBtnClick(this.wnd.btnClearLog, _onClickClearLog);
	}

	// =========================================================================================================
	// 按钮点击相关
	// =========================================================================================================
	private void _onClickClearLog(GameObject _go)
	{
		// Only the manager's log is cleared here; the grid's count changes through the update
		// event subscribed in _onWndInitDone.
		WCGSingleton<WCGTestBattleOpMgr>.instance.clearTestBattleLog();
	}
}
