/*
 * Runs the first-time race picker: init wraps each non-null mono tab and hooks its click to
 * _onSetSelectTab, and the player either picks a tab and presses fight or presses random. Both
 * paths end in WCGSelectRaceMgr.reqSelectRace with the chosen race id. The random path draws a
 * target index up front, then a per-frame WCGMonoTaskRandomSelectRace steps the highlight around
 * the tabs, with delays read from the window's animation curve, until it lands on the target. When
 * the manager raises onShowSelectRaceReward, the window plays that race's animation and then fills
 * the reward grid. _m_lSerialize is bumped on init, discard and each reward event, and the
 * animation-done task gets both its value at scheduling time and a getter for its current value.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GarvaFen;

public class WCGGGUIWndFirstTimesSelectRace : _AWCGGGUIBasicWnd<WCGGGUIMonoFirstTimesSelectRace> {	
	//下面的为自定义变量和方法


	private static WCGGGUIWndFirstTimesSelectRace _g_instance = new WCGGGUIWndFirstTimesSelectRace();

	/// <summary>
	/// 选取种族的对象表
	/// </summary>
	private List<WCGGGUIWndFirstTimesSelectRaceTab> _m_lTabList;

    /// <summary>
    /// 当前选择的Tab
    /// </summary>
    private WCGGGUIWndFirstTimesSelectRaceTab _m_wSelectTabView;

    /// <summary>
    /// Created only when the window has a monoItemGrid, so it can stay null and every use checks it
    /// first.
    /// </summary>
    private WCGGGUIWndCommonItemGrid _m_wRewardItemGrid;

    /// <summary>
    /// 更新动画计数器
    /// </summary>
    private long _m_lSerialize;

    /// <summary>
    /// 战斗按钮
    /// </summary>
    private WCGButton _m_wStartFightButton;

    /// <summary>
    /// Set to true on each show and to false when a random pick starts; exposed read-only through
    /// stopAttenuation, and only _onShowWnd sets it back to true.
    /// </summary>
    private bool _m_bStopAttenuation;

    //是否为随机状态标记，非容许，用随机方式选择

    private bool _m_bIsRandom;
    /// <summary>
    /// The random task reads this at the start of every step; once it is false, the next deal
    /// returns without re-queuing itself, which ends the cycling.
    /// </summary>
    public bool IsRandom
    {
        get
        {
            return _m_bIsRandom;
        }
        set
        {
            if (_m_bIsRandom == value)
            {
                return;
            }
            _m_bIsRandom = value;
        }
    }

    /// <summary>
    /// 是否点击了随机按钮
    /// </summary>
    private bool _m_bIsClickRandom;


    /// <summary>
    /// The constructor is protected, so callers go through the static instance property; the window
    /// sits on the NORMAL layer.
    /// </summary>
    protected WCGGGUIWndFirstTimesSelectRace() : base (GarvaFen.EALUIWndLayer.NORMAL) { }

    /// <summary>
    /// The field is filled when the class loads, so the null branch only runs if something has
    /// cleared _g_instance.
    /// </summary>
    public static WCGGGUIWndFirstTimesSelectRace instance {
        get {
            if( _g_instance == null ) {
                _g_instance = new WCGGGUIWndFirstTimesSelectRace();
            }
            return _g_instance;
        }
    }

    public bool stopAttenuation {
        get {
            return _m_bStopAttenuation;
        }
    }

    public WCGGGUIWndFirstTimesSelectRaceTab selectRaceTab {
        get {
            return _m_wSelectTabView;
        }
    }
	
	protected override string _monoAssetPath {
        get {
            return WCGGGUIMonoFirstTimesSelectRace.assetPath;
        }
    }

    protected override string _monoObjName {
        get {
            return WCGGGUIMonoFirstTimesSelectRace.objName;
        }
    }

    protected override GarvaFen.ALResourceCore _resourceCore {
        get {
            return WCGGameResCore.instance;
        }
    }

	/// <summary>
	/// The reward handler is added here and removed in _onHideWnd, so a show followed by a hide
	/// leaves no subscription behind.
	/// </summary>
	protected override void _onShowWnd()
	{
        WCGSingleton<WCGSelectRaceMgr>.instance.onShowSelectRaceReward += _onShowItemList;

        if(_m_lTabList != null)
        {
            for (int index = 0; index < _m_lTabList.Count; index++)
            {
                _m_lTabList[index].showWnd();
            }
        }

		_m_wSelectTabView = null;
		_m_bStopAttenuation = true;
        _m_bIsRandom = false;
        _m_bIsClickRandom = false;
		resetSelectTab();

        // Zero means there is no default race; any other id preselects the matching tab after the
        // selection state has been cleared.
        if(wnd.defaultSelectRaceId != 0)
        {
            _setSelectTab(wnd.defaultSelectRaceId);
        }

		// With a default race applied the fight button appears at once; otherwise it stays hidden
		// until a tab is clicked.
		_refreshButtonShow();

		// Fight and random clicks disable this button, so each show turns it back on.
		ALUGUICommon.setGameObjEnable( wnd.btnRandom,true);

        //防止回滚退出主公会
        WCGSingleton<WCGGUIQueueMgr>.instance.CloseRollBack();
	}
	
	/// <summary>
	/// After this the manager's reward events no longer reach the window; _onShowItemList also
	/// checks isShow for events that arrive while it is hidden.
	/// </summary>
	protected override void _onHideWnd()
	{
        WCGSingleton<WCGSelectRaceMgr>.instance.onShowSelectRaceReward -= _onShowItemList;

        //还原回滚
        WCGSingleton<WCGGUIQueueMgr>.instance.OpenRollBack();
	}
	
	/// <summary>
	/// Resets and drops every tab wrapper but keeps the list object, unlike _onDiscard, which also
	/// sets the list to null.
	/// </summary>
	protected override void _onReset()
	{
        if(_m_lTabList != null)
        {            
            for (int index = 0; index < _m_lTabList.Count; index++)
            {
                WCGGGUIWndFirstTimesSelectRaceTab item = _m_lTabList[index];
                if (item == null)
                {
                    continue;
                }
                item.resetWnd();
            }
            _m_lTabList.Clear();
        }

        if(_m_wRewardItemGrid!=null)
        {
            _m_wRewardItemGrid.resetWnd();
        }
	}
	
	/// <summary>
	/// Tears down the tabs, the reward grid and the fight button, and bumps _m_lSerialize so the
	/// current value no longer equals what a pending animation task captured.
	/// </summary>
	protected override void _onDiscard()
	{
        if(_m_lTabList != null)
        {            
            for (int index = 0; index < _m_lTabList.Count; index++)
            {
                WCGGGUIWndFirstTimesSelectRaceTab item = _m_lTabList[index];
                if(item == null)
                {
                    continue;
                }
                item.discard();
            }
            _m_lTabList.Clear();
            _m_lTabList = null;
        }

        if(_m_wRewardItemGrid!=null)
        {
            _m_wRewardItemGrid.discard();
        }

        _m_wRewardItemGrid = null;
        _m_wSelectTabView = null;
		_m_lSerialize++;

        if(_m_wStartFightButton!=null)
        {
            _m_wStartFightButton.discard();
        }   
	}

    /// <summary>
    /// Null mono entries are skipped, so a tab's index in _m_lTabList can differ from its index in
    /// wnd.monoTabList; every tab starts unselected.
    /// </summary>
    protected override void _onWndInitDone() {
        if(wnd == null)
        {
            return;
        }

        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        ALUGUICommon.combineBtnClick(wnd.btnRandom, _onClickRandomBtn);

        //构建Tab列表
        _m_lTabList = new List<WCGGGUIWndFirstTimesSelectRaceTab>();

        if(wnd.monoTabList != null) {
            WCGGGUIMonoFirstTimesSelectRaceTab monoTab = null;

            WCGGGUIWndFirstTimesSelectRaceTab tab = null;
            for(int index = 0; index < wnd.monoTabList.Count; index++) {
                monoTab = wnd.monoTabList[index];
                if(monoTab == null) {
                    continue;
                }

                tab = new WCGGGUIWndFirstTimesSelectRaceTab(monoTab);
                _m_lTabList.Add(tab);

                tab.setSelected(false);
                tab.clickSelectDelegate += _onSetSelectTab;
            }
        }

        if(wnd.monoItemGrid != null)
        {
            _m_wRewardItemGrid = new WCGGGUIWndCommonItemGrid(wnd.monoItemGrid);
        }

		//增加流水号
		_m_lSerialize++;

        if (wnd.btnFight != null)
        {
            // The fight button is wrapped so that its click calls _onClickFightBtn.
            _m_wStartFightButton = new WCGButton(wnd.btnFight, _onClickFightBtn, 0.5f);
        }
    }

    /// <summary>
    /// 显示种族选择的奖励品
    /// </summary>
    /// <param name="_raceId"></param>
    /// <param name="_itemList"></param>
    public void _onShowItemList(long _raceId, List<Common.ZALSALIO_UniformItemChg> _itemList)
    {   
        // Events that arrive while the window is hidden or not built are dropped. The counter is
        // bumped before the animation is scheduled, so a task started by an earlier reward sees a
        // changed current value. A race with no animation data shows no rewards.
        if(wnd == null || !isShow)
        {
            return;
        }    
        
		_m_lSerialize++;

        EWCGSelectRaceAnimData animData = wnd.getAnimData(_raceId);   
        if(animData == null)
        {   
            return;
        }

        //播放动画       
        _playAnim(animData.animName, animData.durationTime, delegate ()
        {
            // The grid is filled only in the completion callback, after the race animation has
            // been scheduled or skipped.
            _doShowItem(_itemList);
        });

    }

    /// <summary>
    /// Each item change is turned into an ItemData through the uniform ref map, and entries whose
    /// id has no ref are dropped. For example, three changes with one unknown id give a grid of two
    /// items.
    /// </summary>
    private void _doShowItem(List<Common.ZALSALIO_UniformItemChg> _dataList)
    {
        List<ItemData> itemList = new List<ItemData>();

        Common.ZALSALIO_UniformItemChg outItemData = null;
        ItemData itemData = null;

        for(int index=0;index<_dataList.Count;index++)
        {
            outItemData = _dataList[index];            

            WCGSOUniformRefObj refObj = WCGSingleton <WCGRefCoreMgr>.instance.uniformMap .getRef(outItemData.getUniformId());
            if (refObj == null)
            {
                continue;
            }

            itemData = new ItemData(refObj,outItemData.getCount());
            itemList.Add(itemData);
        }

        if (_m_wRewardItemGrid != null)
        {
            _m_wRewardItemGrid.setItemList(true,null, itemList.ToArray());
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="_animName">动画名称</param>
    /// <param name="_animTime">动画时间</param>
    /// <param name="_onDoneAction">回调函数</param>
    private void _playAnim(string _animName, float _animTime, Action _onDoneAction)
    {
        // If the window is not built, the callback never runs.
        if(wnd == null)
        {
            return;
        }
  
        // Without an Animation component, the callback runs straight away.
        if(wnd.anim == null)
        {
            _onDoneAction();
            return;
        }

        wnd.anim.Play(_animName);

        //监听动画播放是否结束
        if(_onDoneAction != null)
        {
			// The task is given a stop condition (window gone or hidden), the counter at
			// scheduling, the duration, a getter for the current counter, and the callback.
			ALMonoTaskMgr.instance.addMonoTask(new WCGMonoCommonDoneAnimTask(delegate () {
                return wnd == null || !isShow;
            }, _m_lSerialize, _animTime, delegate () {
                return _m_lSerialize;
            }, _onDoneAction));
        }
    }


    /// <summary>
    /// 刷新按钮显示
    /// </summary>
    private void _refreshButtonShow()
    {
        // The fight button is on only when a tab is selected and random has not been pressed
        // during this show; after a random click, the random task sends the request itself.
        ALUGUICommon.setGameObjEnable(wnd.btnFight, _m_wSelectTabView!=null && !_m_bIsClickRandom);
    }


    /// <summary>
    /// The scene is quit only if it was entered, but the tutorial message is sent on every close.
    /// </summary>
    private void _onClickCloseBtn(GameObject _go)
    {
        

        if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSelectRace>.instance.isEntered)
        {
            _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneSelectRace>.instance.quitScene();
        }
        //发送选择种族领取礼包界面关闭消息
        WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, EWCGTutorialTriggerType.SELECE_RACE_REWARD);
    }

    /// <summary>
    /// Both buttons are disabled before the request, so another click cannot send a second one
    /// while this one is pending; with no selection the click does nothing.
    /// </summary>
    private void _onClickFightBtn()
    {       
        if(wnd == null || _m_wSelectTabView == null)
        {
            return;
        }

        ALUGUICommon.setGameObjEnable(wnd.btnRandom, false);
        ALUGUICommon.setGameObjEnable(wnd.btnFight, false);
        WCGSingleton<WCGSelectRaceMgr>.instance.reqSelectRace(_m_wSelectTabView.raceId);
    }

    /// <summary>
    /// The order matters: _m_bIsClickRandom must be set before _refreshButtonShow so that the fight
    /// button is hidden before cycling starts.
    /// </summary>
    private void _onClickRandomBtn(GameObject _go)
    {
        
        if(wnd == null)
        {
            return;
        }

        _m_bIsClickRandom = true;
        ALUGUICommon.setGameObjEnable(wnd.btnRandom, false);
        _refreshButtonShow();
	    randomSelectRace();
    }

    /// <summary>
    /// Deselects the current tab instantly, with no stay time, and clears the reference.
    /// </summary>
    private void resetSelectTab()
    {      
        if (_m_wSelectTabView != null)
        {    
            _m_wSelectTabView.setSelected(false);
            _m_wSelectTabView = null;
        }
    }

    /// <summary>
    /// Expects _m_lTabList to have been built by _onWndInitDone. Tabs without a wnd are skipped. If
    /// several tabs share the id, each is selected in turn and the last one wins, because each
    /// selection deselects the one before.
    /// </summary>
    private void _setSelectTab(long _raceId)
    {
        WCGGGUIWndFirstTimesSelectRaceTab item = null;
        for (int index = 0; index < _m_lTabList.Count; index++)
        {
            item = _m_lTabList[index];
            if (item == null || item.wnd == null)
            {
                continue;
            }

            if(item.raceId == _raceId)
            {
                _onSetSelectTab(item);
            }
        }
    }

    /// <summary>
    /// Click path: an immediate, non-random selection with zero stay time.
    /// </summary>
    private void _onSetSelectTab(WCGGGUIWndFirstTimesSelectRaceTab _tabItem)
    {
        _onSetSelectTab(_tabItem, 0, false);
    }

    /// <summary>
    /// 设置选择
    /// </summary>
    /// <param name="_tabItem"></param>
    /// <param name="_stayTime"></param>
    /// <param name="_isRandom"></param>
    private void _onSetSelectTab(WCGGGUIWndFirstTimesSelectRaceTab _tabItem, float _stayTime, bool _isRandom)
    {
        // Clicking the tab that is already selected changes nothing and does not refresh the
        // buttons.
        if (_tabItem == null || _m_wSelectTabView == _tabItem)
        {
            return;
        }

        //重置选择状态
        if (_m_wSelectTabView != null)
        {        
            // The old tab is deselected with the same stay time and random flag as the new tab is
            // selected with.
            _m_wSelectTabView.setSelected(false, _stayTime, _isRandom, null);
        }

        _m_wSelectTabView = _tabItem;
        if (_m_wSelectTabView != null)
        {
            _m_wSelectTabView.setSelected(true, _stayTime, _isRandom, null);
            _refreshButtonShow();
        }
    }

    /// <summary>
    /// 选择随机
    /// </summary>
    public void rndSelectNext(float _stayTime)
    {
        // Moves the highlight one tab forward and wraps around. With four tabs, index 3 goes to 0.
        // With no selection it starts at tab 0, and a selected tab not found in the list gives
        // IndexOf -1, which ++ turns into 0.
        if(_m_lTabList == null || _m_lTabList.Count == 0)
        {
            return;
        }
        if(_m_wSelectTabView == null)
        {
            _onSetSelectTab(_m_lTabList[0], _stayTime, true);
            return;
        }

        int index = _m_lTabList.IndexOf(_m_wSelectTabView);
        if(index == _m_lTabList.Count - 1)
        {
            index = 0;
        }
        else
        {
            index++;
        }

        _onSetSelectTab(_m_lTabList[index], _stayTime, true);
    }

    /// <summary>
    /// 随机选择
    /// </summary>
    private void randomSelectRace()
    {
        // Needs the curve because the random task reads its delays from it; without one, the
        // random click leaves both buttons hidden and selects nothing.
        if(wnd == null || wnd.animationCurve == null)
        {
            return;
        }

        //首先重置所有状态
        resetSelectTab();
        // IsRandom has to be true before the task is queued, because deal returns at once while it
        // is false.
        IsRandom = true;

        
        //设置计算的随机种族   
        int index = UnityEngine.Random.Range(0, _m_lTabList.Count);
        long lRaceId = _m_lTabList[index].raceId;
        _m_bStopAttenuation = false;
        
        //执行随机选择
        ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskRandomSelectRace(this, lRaceId));
    }


    /// <summary>
    /// 幻灯选择种族Mono
    /// </summary>
    public class WCGMonoTaskRandomSelectRace:GarvaFen._IALBaseMonoTask
    {

        private WCGGGUIWndFirstTimesSelectRace _m_wWnd;
        private long _m_lTargetRaceId;
        /// <summary>
        /// Counts the highlight moves made so far and is compared with randomMinStayTime.
        /// </summary>
        private int _m_iCurStep;

        /// <summary>
        /// The realtime at which the next move is allowed; it starts at construction time, so the
        /// first deal moves straight away.
        /// </summary>
        private float _m_fNextStepTime;

        public WCGMonoTaskRandomSelectRace(WCGGGUIWndFirstTimesSelectRace _wnd, long _targetRaceId)
        {
            _m_wWnd = _wnd;
            _m_lTargetRaceId = _targetRaceId;
            _m_iCurStep = 0;
            _m_fNextStepTime = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// The task keeps itself alive by re-queuing for the next frame; returning without
        /// re-queuing ends it. realtimeSinceStartup keeps the delays independent of Time.timeScale.
        /// </summary>
        public void deal()
        {
            if(_m_wWnd == null || !_m_wWnd.isShow)
            {
                return;
            }  

            if(!_m_wWnd.IsRandom)
            {
                return;
            }          

            if(Time.realtimeSinceStartup < _m_fNextStepTime)
            {
                ALMonoTaskMgr.instance.addNextFrameTask(this);  
                return;
            }

            _m_iCurStep++;

            // Minimum phase: each move's delay is the curve evaluated at step/randomMinStayTime,
            // and the 1.0f forces float division. With randomMinStayTime 10, step 1 uses
            // curve(0.1) and step 9 uses curve(0.9); step 10 falls through to the else branch.
            if(_m_iCurStep < _m_wWnd.wnd.randomMinStayTime)
            {
                float stayTime = _m_wWnd.wnd.animationCurve.Evaluate(_m_iCurStep * 1.0f / _m_wWnd.wnd.randomMinStayTime);
                _m_fNextStepTime = Time.realtimeSinceStartup + stayTime;

                _m_wWnd.rndSelectNext(stayTime);
                ALMonoTaskMgr.instance.addNextFrameTask(this); 
            }
            else
            {
                // After the minimum number of moves, stop as soon as the highlighted tab has the
                // target id. Because the target was taken from this list, one more lap reaches it
                // as long as the list is unchanged.
                if(_m_wWnd.selectRaceTab != null && _m_wWnd.selectRaceTab.raceId == _m_lTargetRaceId)
                {   
                    _m_wWnd.IsRandom = false;
                    // IsRandom is cleared first so that no further step runs, and the request is
                    // sent from the callback passed to setSelected rather than directly.
                    _m_wWnd.selectRaceTab.setSelected(true, 0, false, delegate () 
                    {
                        WCGSingleton<WCGSelectRaceMgr>.instance.reqSelectRace(_m_lTargetRaceId);
                    });          
                }
                else
                {           
                    // Extra moves all use the curve's end value, curve(1), as their delay.
                    float stayTime = _m_wWnd.wnd.animationCurve.Evaluate(1f);
                    _m_fNextStepTime = Time.realtimeSinceStartup + stayTime;
                    _m_wWnd.rndSelectNext(stayTime);
                    ALMonoTaskMgr.instance.addNextFrameTask(this); 
                }
            }
        }
    }
}
