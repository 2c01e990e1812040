/*
 * Shows a window for one newly unlocked card and animates it. refreshWnd finds the actor reference
 * for the item and fills the title and description. It then loads or reuses the body actor model,
 * shows the card icon, plays "show_unlock_card" and queues a delayed task built from the nested
 * task class. When the task fires and is still current, _onShowCardDone plays "translate_to_chip"
 * for items flagged isTranslate. The counter _m_lSerialize links each task to the refresh that
 * queued it. Every refresh and every close click raises it, so an older task does nothing. On a
 * close click during an animation, the animation jumps to its final idle pose, and a later click
 * hides the window.
 */
using UnityEngine;
using System;

public class WCGGGUIWndCardUnlock : _AWCGGGUIBasicWnd<WCGGGUIMonoCardUnlock> 
{
	#region sub class
	///播放卡片解锁动态效果用
	public class WCGMonoPlayTranslateChipAnimTask : GarvaFen._IALBaseMonoTask
	{
		//-------------Variate-------------
		private WCGGGUIWndCardUnlock	wnd;		
		/// <summary>
		/// Checked first in deal. The window passes a predicate that returns true once its mono is
		/// gone or the window is no longer shown, and then the callback is dropped.
		/// </summary>
		private Func<bool>	chuckStopFun;//中断处理方法
		/// <summary>
		/// The window's serial at the moment the task was made. For example, a task made with 5
		/// does nothing if a refresh or a close click has since moved the window to 6.
		/// </summary>
		private long serialize;//标记ID
		private Action onCallBack;//回调 

		//-------------Method-------------
		public WCGMonoPlayTranslateChipAnimTask(WCGGGUIWndCardUnlock _wnd, long _serialize, Func<bool> _chuckStopFun, Action _callBack)
		{
			wnd = _wnd;
			serialize = _serialize;
			chuckStopFun = _chuckStopFun;
			onCallBack = _callBack;
		}

        public void deal()
		{
			// The gates run in order: stop predicate, serial match, non-null callback. The
			// callback runs only when all three pass.
			if (chuckStopFun())
				return;

			if (serialize != wnd.serializeId)
				return;
			
			if (onCallBack != null)
			{
				onCallBack();
			}			
		}
	}
	#endregion
	#region static variate
	/// <summary>
	/// Created eagerly. The instance getter builds a new one only if this field has become null.
	/// </summary>
	private static WCGGGUIWndCardUnlock _g_instance = new WCGGGUIWndCardUnlock();
	#endregion
	#region variate
	//演员部位动态显示数据
	private WCGGGUIBodyActorLoadInfo		_m_bodyActorLoadInfo;
	//解锁显示的卡片icon grid
	private WCGGGUIWndCommonItem			_m_wCardChipItem;
	//显示各种信息包
	private WCGItemShowInfo _m_itemShowInfo;
	//是否跳过  动态效果：标记
	private bool _m_bIsSkipAnim;
	//消息序列标记，只添加一个  禁止重复添加定时任务
	private long _m_lSerialize;
	#endregion
	#region constructor
	
	/// <summary>
	/// Protected, so callers go through instance. The ADDITION layer is passed to the base.
	/// </summary>
	protected WCGGGUIWndCardUnlock()
			:base(GarvaFen.EALUIWndLayer.ADDITION)
	{
	}
	#endregion
	#region properties
	
	public static WCGGGUIWndCardUnlock instance
	{
		get
		{
			if (_g_instance == null)
				_g_instance = new WCGGGUIWndCardUnlock();
			return _g_instance;
		}
	}

	/// <summary>
	/// 序列号ID,用来验证是否是同一个动作
	/// </summary>
	public long serializeId
	{
		get { return _m_lSerialize; }
	}
	#endregion
	#region abstract method implements

        /// <summary>
        /// prefab的路径
        /// </summary>
	protected override string _monoAssetPath
    {
		get { return WCGGGUIMonoCardUnlock.assetPath; }
	}
	
	/// <summary>
	/// prefab上的挂载脚本名
	/// </summary>
	protected override string _monoObjName
    {
		get { return WCGGGUIMonoCardUnlock.objName; }
	}
	
	/// <summary>
	/// 全局资源管理器，用于获取ui界面资源
	/// </summary>
	protected override GarvaFen.ALResourceCore _resourceCore
    {
		get { return WCGGameResCore.instance; }
	}

	/// <summary>
	/// 显示时调用
	/// 由上函数showWnd()自动调用
	/// </summary>
	protected override void _onShowWnd()
	{
		// Every show starts with the skip flag cleared. The first close click can then jump a
		// running animation to its end instead of hiding at once.
		_m_bIsSkipAnim = false;
	}

        /// <summary>
	/// 隐藏时调用
	/// 由上函数hideWnd()自动调用
	/// </summary>
	protected override void _onHideWnd()
	{

	}
    
	/// <summary>
	/// 重置
	/// 主要指其子控件的重置，目前好像没用到
	/// 由上函数resetWnd()自动调用
	/// </summary>
	protected override void _onReset()
	{
		if (_m_wCardChipItem != null){
			_m_wCardChipItem.resetWnd();
		}
	}
	
	/// <summary>
	/// 销毁
	/// 主要指其子控件的销毁
	/// 由上函数discard()自动调用
	/// </summary>
	protected override void _onDiscard()
	{
		if (_m_bodyActorLoadInfo != null){
			_m_bodyActorLoadInfo.discard();
		}
		// Nulled after discard so that _showBodyActorObj loads a fresh actor on the next refresh.
		_m_bodyActorLoadInfo = null;

		if (_m_wCardChipItem != null){
			_m_wCardChipItem.discard();
		}
		_m_wCardChipItem = null;
	}

	/// <summary>
	/// mono属性赋值完成时
	/// 由gui队列控制器建立或初始化时调用一次，标志着整个wnd建立完成
	/// </summary>
	protected override void _onWndInitDone()
	{
		if (wnd == null){
			return;
		}
        
		if (wnd.monoCardChip != null) {
			// Without a card chip mono this stays null, and refreshWnd skips the icon step.
			_m_wCardChipItem = new WCGGGUIWndCommonItem(wnd.monoCardChip);
		}

		//监听关闭按钮
		GarvaFen.ALUGUICommon.combineBtnClick(wnd.btnClose, _OnClickCloseBtn);

		_m_bIsSkipAnim = false;
	}
	#endregion
	#region public method
	public void refreshWnd(WCGItemShowInfo _itemShowInfo)
	{
		// Invalid input leaves the serial untouched, so a task queued by the previous refresh can
		// still run.
		if (_itemShowInfo == null || _itemShowInfo.item == null){
			return ;
		}

		//消息序列标记，只添加一个  禁止重复添加定时任务
		_m_lSerialize++;
		// The serial was just raised, so tasks from earlier refreshes now fail their match. The
		// stored info is read later by _onShowCardDone and the close handler.
		_m_itemShowInfo = _itemShowInfo;

		// The actor is looked up by item.subId. If no reference exists, nothing is drawn, although
		// the serial and stored info have already changed.
		WCGActorRefObj refObj= WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_itemShowInfo.item.subId);
		if (refObj != null)
		{
			// 获得新卡片了
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtTitle, 
			                                         WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_card",refObj.getName()));

			// 介绍
			GarvaFen.ALUGUICommon.setLabelTxt(wnd.txtCardDesc, 
			                                         WCGSingleton<WCGTextTranslate>.instance.getLanguage(refObj.introduce));

			//展示演员
			_showBodyActorObj(refObj);
	
			//打开碎片/卡片ICON
			//新卡片没有被点击时  属性是不加的  传入item类型是chip还原成卡片item
			if (_m_wCardChipItem != null && _itemShowInfo.toItem != null)
			{
				_m_wCardChipItem.showWnd();
				// The icon shows toItem rather than item, so the card form is displayed even when
				// the gained item was given as a chip.
				_m_wCardChipItem.setItem(_m_itemShowInfo.toItem, _m_itemShowInfo.ValueFixTypeList, true);
			}

			//播放演出效果
			if (wnd.anim != null)
			{
				wnd.anim.Play("show_unlock_card", PlayMode.StopAll);
				//播放过场动画任务
				WCGMonoPlayTranslateChipAnimTask task = new WCGMonoPlayTranslateChipAnimTask(this, _m_lSerialize,
					delegate()
						{
							return wnd == null || !isShow;
						},
					_onShowCardDone);
				// The delay is show_card_time when positive, otherwise 3. For example, 0 or -1
				// both give 3. The task carries the serial just set above.
				GarvaFen.ALMonoTaskMgr.instance.addMonoTask(task, (wnd.show_card_time > 0) ? wnd.show_card_time : 3);
			}


		}
	}
	#endregion
	#region private method
	/** 展示演员模型  */
	private void _showBodyActorObj(WCGActorRefObj _actorRef)
    
    {

        // There are three cases: nothing loaded yet, so load; a different reference, so discard
        // the old one and load; the same reference, so re-show the existing window. The comparison
        // is by reference.
        if (_m_bodyActorLoadInfo == null)
		{
			_loadBodyActorObj(_actorRef);
		}
		else if (_m_bodyActorLoadInfo.actorRef != _actorRef)
		{
			_m_bodyActorLoadInfo.discard();
			_loadBodyActorObj(_actorRef);
		}
		else if (_m_bodyActorLoadInfo.wnd != null)
		{
			_m_bodyActorLoadInfo.wnd.showWnd();
		}
		
	}

    /** 加载演员模型  */
    private void _loadBodyActorObj(WCGActorRefObj _actorRef)
	{
		if (_actorRef == null)
			return;
		
		// The load callback reads this field, not a captured local, so it sees whichever load info
		// the field holds when it runs.
		_m_bodyActorLoadInfo = new WCGGGUIBodyActorLoadInfo(_actorRef, wnd.actorBodyPos,wnd.actor_body_order_in_layer);
		_m_bodyActorLoadInfo.load(
				delegate () 
		    	{
					if (_m_bodyActorLoadInfo.wnd == null)
					{
						Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
						return;
					}
					_m_bodyActorLoadInfo.wnd.showWnd();
                });
	}

	/// <summary>
	/// Shows the card done.
	/// 显示完卡牌
	/// </summary>
	private void _onShowCardDone()
    {

		// Only items flagged isTranslate go on to the chip animation. Other cards stay in their
		// shown state.
		if (wnd == null || _m_itemShowInfo == null || !_m_itemShowInfo.isTranslate)
			return;

		if (wnd.anim != null) {
            
			wnd.anim.Play("translate_to_chip", PlayMode.StopAll);
		}
	}
	#endregion
	#region event handle
	/// <summary>
	/// Raises the close button event.
	/// 响应关闭
	/// </summary>
	/// <param name="_go">_go.</param>
	private void _OnClickCloseBtn(GameObject _go)
	{
		//改变序列号ID
		_m_lSerialize++;

		// The window hides immediately when there is no animation, no stored info, or a skip has
		// already happened. quitScene is passed to hideWnd as its completion callback.
		if (wnd.anim == null || _m_itemShowInfo == null || _m_bIsSkipAnim){
			hideWnd(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardUnlock>.instance.quitScene);
			return ;
		}

		//正在播放出卡动态 或者 卡片转换为碎片过程 则播放最终状态
		if (wnd.anim.IsPlaying("show_unlock_card"))
		{
			// The show animation is cut to its end pose: the chip pose when the card will become a
			// chip, otherwise the card pose. The flag makes the next click close the window.
			if (_m_itemShowInfo.isTranslate){
				wnd.anim.Play("idle_cardchip", PlayMode.StopAll);
			}
			else{
				wnd.anim.Play("idle_card", PlayMode.StopAll);
			}
			_m_bIsSkipAnim = true;
		}
		else if (wnd.anim.IsPlaying("translate_to_chip"))
		{
			// Cuts the chip conversion to its final pose. The next click then hides the window.
			wnd.anim.Play("idle_cardchip", PlayMode.StopAll);
			_m_bIsSkipAnim = true;
		}
		else{
			// Nothing is playing, so the first click hides the window directly.
			hideWnd(_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneCardUnlock>.instance.quitScene);
		}
	}
	#endregion
}
