/*
 * A reward window that lists gained items in a grid. Four refreshWnd overloads feed the grid. The
 * first turns a server gain message into WCGItemShowInfo entries, and the others take a list of
 * show infos, a list of ItemData, or one uniform with a count. Each overload sets the title from
 * the source type first, and the grid is filled only if the mono supplied one. Callbacks
 * registered through regDelegateOnWndHide run on the next hide and are then cleared. The close
 * button does not hide the window itself; it asks the GUI queue manager to roll back nodes of type
 * WCGGUIAddQueueGetItemNode.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

///////////////////////////////////////////////////////////////////////////////////////////////////
///
///获得奖励界面
///
/////////////////////////////////////////////////////////////////////////////////////////////////
public class WCGGGUIWndGetItem : _AWCGGGUIBasicWnd<WCGGGUIMonoGetItem>
{
	#region static variate
	/// <summary>
	/// Created eagerly. The instance getter rebuilds it only if this field becomes null.
	/// </summary>
	private static WCGGGUIWndGetItem _g_instance = new WCGGGUIWndGetItem();
    #endregion
    #region variate
	//	item网格控件
	private WCGGGUIWndCommonItemGrid _m_wRewardGrid;
	
	//界面隐藏后进入的回调
	private Action _m_dOnWndHide;
    #endregion
    #region constructor
    
	/// <summary>
	/// Protected, so callers use instance. The ADDITION layer is passed to the base.
	/// </summary>
	protected WCGGGUIWndGetItem()
		:base(GarvaFen.EALUIWndLayer.ADDITION)
	{
    }
    #endregion
    #region properties
    
	public static WCGGGUIWndGetItem instance
	{
		get
		{
			if (_g_instance == null)
				_g_instance = new WCGGGUIWndGetItem();
            return _g_instance;
        }
	}
	#endregion
    #region abstract method implements

    /// <summary>
    /// prefab的路径
    /// </summary>
	protected override string _monoAssetPath {
		get { return WCGGGUIMonoGetItem.assetPath; }
	}
	
	/// <summary>
	/// prefab上的挂载脚本名
	/// </summary>
	protected override string _monoObjName {
		get { return WCGGGUIMonoGetItem.objName; }
	}
	
	/// <summary>
	/// 全局资源管理器，用于获取ui界面资源
	/// </summary>
	protected override GarvaFen.ALResourceCore _resourceCore {
		get { return WCGGameResCore.instance; }
	}

	/// <summary>
	/// 显示时调用
	/// 由上函数showWnd()自动调用
	/// </summary>
	protected override void _onShowWnd()
	{
    }
    
	/// <summary>
	/// 隐藏时调用
	/// 由上函数hideWnd()自动调用
	/// </summary>
	protected override void _onHideWnd()
    {
		// The stored delegate fires once and is then dropped, so each registration runs after a
		// single hide only.
		if (_m_dOnWndHide != null)
		{
			_m_dOnWndHide();
			_m_dOnWndHide = null;
		}
    }

	/// <summary>
	/// 重置
	/// 主要指其子控件的重置，目前好像没用到
	/// 由上函数resetWnd()自动调用
	/// </summary>
	protected override void _onReset()
    {
		if (_m_wRewardGrid != null)
		{
			_m_wRewardGrid.resetWnd();
		}
    }
    
	/// <summary>
	/// 销毁
	/// 主要指其子控件的销毁
	/// 由上函数discard()自动调用
	/// </summary>
	protected override void _onDiscard()
    {
		if (_m_wRewardGrid != null)
		{
			_m_wRewardGrid.discard();
		}
		_m_wRewardGrid = null;
	}

    /// <summary>
    /// mono属性赋值完成时
    /// 由gui队列控制器建立或初始化时调用一次，标志着整个wnd建立完成
    /// </summary>
    protected override void _onWndInitDone()
	{
		if (wnd == null)
        {
			return;
        }
        
		if (wnd.monoRewardGrid != null) {
			// Without a reward grid mono the field stays null, and every refreshWnd overload then
			// only sets the title.
			_m_wRewardGrid = new WCGGGUIWndCommonItemGrid(wnd.monoRewardGrid);
		}
		// The close button is wired once here, at init.
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);

	}

	#endregion
	#region public method
	/// <summary>
	/// 注册代理 界面隐藏后调用
	/// </summary>
	/// <param name="_action">_action.</param>
	public void regDelegateOnWndHide(Action _action)
	{
		// Null actions are ignored.
		if (_action == null)
			return;

		// Registrations pile up into one multicast delegate and run in registration order. The
		// same action registered twice runs twice.
		if (_m_dOnWndHide == null)
			_m_dOnWndHide = _action;
		else
			_m_dOnWndHide += _action;
	}
	

	/// <summary>
	/// Refreshs the wnd.
	/// (获得物品消息) 刷新窗体
	/// </summary>
	/// <param name="_msg">_msg.</param>
	public void refreshWnd(ZALSALIO.p003_NormalOp.ZALSALIO_003_052_OnGainItemList _msg,
	                       EWCGGameEvent _sourceType)
	{
		// Only entries whose uniform id resolves in uniformMap are kept. For example, three
		// entries with one unknown id give a two-item list, in message order.
		List<Common.ZALSALIO_UniformItemChg> uniformList = _msg.getItemList();

		List<WCGItemShowInfo> showInfoList = new List<WCGItemShowInfo>();
		Common.ZALSALIO_UniformItemChg uniformMsg = null;
		WCGItemShowInfo showInfo = null;
		for (int i=0; i<uniformList.Count; ++i)
		{
			uniformMsg = uniformList[i];
			WCGSOUniformRefObj uniformRef = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(uniformMsg.getUniformId());
			if (uniformRef == null)
				continue;

			// The show info is built from the raw message entry. The looked-up reference only
			// serves as a filter.
			showInfo = new WCGItemShowInfo(uniformMsg);
			showInfoList.Add(showInfo);
		}

		refreshWnd(showInfoList, _sourceType);
	}

	/// <summary>
	/// Refreshs the wnd.
	/// 各种获得物品（由邮件系统发来的道具，VIP等级发放的道具，节日活动过期免费奖励的道具）
	/// </summary>
	/// <param name="_itemShowList">_item show list.</param>
	public void refreshWnd(List<WCGItemShowInfo> _itemShowList, EWCGGameEvent _sourceType)
	{
		// The title is set before the grid check, so it updates even when there is no grid.
		_showGetItemTitle(_sourceType);
		if (_m_wRewardGrid != null)
		{
			// The grid receives an array copy of the list.
			_m_wRewardGrid.showItemList(_itemShowList.ToArray());
		}
	}

	/// <summary>
	/// Refreshs the wnd.
	/// 引导状态的获得物品 没有物品飞往背包图标动画
	/// 并且没有属性修正值
	/// </summary>
	/// <param name="_itemList">_item list.</param>
	public void refreshWnd(List<ItemData> _itemList, EWCGGameEvent _sourceType)
	{
		_showGetItemTitle(_sourceType);
		if (_m_wRewardGrid != null)
		{
			// Passes null as the second argument, so no attribute fix values are shown for these
			// items.
			_m_wRewardGrid.showItemList(_itemList.ToArray(), null);
		}
	}

	/// <summary>
	/// Refreshs the wnd.
	/// 引导状态物品飞往背包图标动画
	/// </summary>
	/// <param name="_uniform">_uniform.</param>
	/// <param name="_num">_num.</param>
	public void refreshWnd(WCGSOUniformRefObj _uniform, int _num, EWCGGameEvent _sourceType)
	{
		_showGetItemTitle(_sourceType);

		// Wraps the single uniform and its count in one ItemData, so the grid shows exactly one
		// entry.
		ItemData item = new ItemData(_uniform, _num);
		
		if (_m_wRewardGrid != null)
		{
			_m_wRewardGrid.showItemList(item, null);
		}
	}
	#endregion
	#region private method
	/// <summary>
	/// 根据获得物品的界面 改变其显示title
	/// </summary>
	/// <param name="_sourceType">_source type.</param>
	private void _showGetItemTitle(EWCGGameEvent _sourceType)
	{
		// BUY_GOODS gets the purchase success text. Every other source type falls back to the
		// generic reward title.
		if (_sourceType == EWCGGameEvent.BUY_GOODS)
		{
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtTitle, 
			                                         WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*buy_goods_success"));
		}
		else
		{
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtTitle, 
			                                         WCGSingleton<WCGTextTranslate>.instance.getLanguage("$*get_reward"));
		}
	}
	#endregion
	#region gui input event handle
	
	private void _onClickCloseBtn(GameObject _go)
	{
		// Closing goes through the queue manager's rollback for this node type, so the queue and
		// the window stay in step.
		WCGSingleton<WCGGUIQueueMgr>.instance.ForceDoUIRollBackByEscByType(typeof( WCGGUIAddQueueGetItemNode));
	}
	#endregion


}
