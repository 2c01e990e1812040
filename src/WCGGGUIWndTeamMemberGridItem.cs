/// <summary>
/// Wraps one team slot around an inner member item and remembers the member record it last showed.
/// IsSelf and Uid read that record, which reset and discard clear. On refresh the slot passes
/// display flags to the inner item. For the local player, when lineup change is allowed, it also
/// subscribes a handler that queues the team-lineup scene.
/// </summary>
public class WCGGGUIWndTeamMemberGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoTeamMemberGridItem> {
	private WCGGGUIWndTeamMemberItem _m_wTeamMemberItem;
	private WCGTeamMemberInfo _m_wTeamMemberInfo;
	public WCGGGUIWndTeamMemberGridItem(WCGGGUIMonoTeamMemberGridItem _wnd) : base(_wnd) {
		
	}
	public bool IsSelf{
		get{
			// Returns false when no record is held, so an empty or reset slot never counts as the
			// local player.
			return null == _m_wTeamMemberInfo 
				? false 
				: (_m_wTeamMemberInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID);
		}
	}
	public long Uid{
		get{
			return null == _m_wTeamMemberInfo 
				? 0L 
				: (_m_wTeamMemberInfo.UID );
		}
	}
	protected override void _onDiscard () {
		if(null != _m_wTeamMemberItem)
		{
			_m_wTeamMemberItem.discard();
		}
		_m_wTeamMemberItem = null;
		
		_m_wTeamMemberInfo = null;
	}
	protected override void _onHideWnd () {
		
	}
	protected override void _onReset () {
		
		if(null != _m_wTeamMemberItem)
		{
			_m_wTeamMemberItem.resetWnd();
		}
		// Clearing the record makes Uid read 0 and IsSelf false until the next refreshItem.
		_m_wTeamMemberInfo = null;
	}
	protected override void _onShowWnd () {
		if(null != _m_wTeamMemberItem)
		{
			_m_wTeamMemberItem.showWnd();
		}
	}
	protected override void _onWndInitDone () {
		
		if(null == wnd){return;}
		_m_wTeamMemberItem = new WCGGGUIWndTeamMemberItem(wnd.teamMemberItem);
		// Lineup controls start hidden; the grid turns them on through ChgLineUpShow.
		ChgLineUpShow(false);
	}
	
	/// <summary>
	/// Three guards apply in order: a dungeon reference must exist, this slot must hold the local
	/// player, and IsSelfReady must be false.
	/// </summary>
	private void _onClickChangeLineupBtn()
	{
		if(null == WCGSingleton<WCGMatchMgr>.instance.dungeonRefObj)
		{
			return ;
		}
		
		if(null == _m_wTeamMemberInfo || _m_wTeamMemberInfo.UID != WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID)
		{
			return ;
		}
		
		if(WCGSingleton<WCGMatchMgr>.instance.IsSelfReady)
		{
			return ;
		}
		WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUISceneQueueTeamNodeByTeamMemberGridItem(WCGSingleton<WCGMatchMgr>.instance.dungeonRefObj.team_config_id));
	}
	public void refreshItem(WCGTeamMemberInfo _info,bool _isTeamMember,bool _isSelfTeamLeader,bool _isSwitchBtn,int _maxPlayerNum,bool _isAddRobotBtn,bool  _isShowVoice,bool _isCanChangeLineup)
	{
		// A null record or a missing inner item leaves the stored record unchanged.
		if(null == _info || null == _m_wTeamMemberItem)
		{
			return ;
		}
	
		_m_wTeamMemberInfo = _info;
		// The last flag is true only while the match-confirm scene is in the EQUATABLE_MATCH
		// confirming state.
		_m_wTeamMemberItem.setTeamMemberInfo(_info,_isTeamMember,_isSelfTeamLeader,_isSwitchBtn,_maxPlayerNum,_isAddRobotBtn,_isShowVoice,_ATWCGBasicUIScene<WCGGUISceneMatchConfirmed>.instance.ComfirmingStateType == EWCGComfirmingStateType.EQUATABLE_MATCH);
		// The slot-closed state is read from the current dungeon reference on every refresh.
		_m_wTeamMemberItem.setSlotClosed(WCGSingleton<WCGMatchMgr>.instance.dungeonRefObj);
		
		// The handler is removed before it is added with += on every refresh, so repeated
		// refreshes of the local player's slot keep a single subscription.
		if(IsSelf && null != _m_wTeamMemberItem && _isCanChangeLineup)
		{
			_m_wTeamMemberItem.changeDelegate -= _onClickChangeLineupBtn;
			_m_wTeamMemberItem.changeDelegate += _onClickChangeLineupBtn;
		}
	}
	
	/// <summary>
	/// 显示错误提示
	/// </summary>
	public void showError()
	{
		if(null != _m_wTeamMemberItem)
		{
			//刷新阵形
			_m_wTeamMemberItem.playLineupSelectAnimation();
		}
	}
	
	/// <summary>
	/// 阵容按钮显示隐藏
	/// </summary>
	public void	ChgLineUpShow(bool _isChg)
	{
		if(null == wnd || null == wnd.onchgLineUpShowList)
		{
			return ;
		}
		for(int i = 0;i<wnd.onchgLineUpShowList.Count;++i)
		{
			GarvaFen.ALUGUICommon.setGameObjEnable(wnd.onchgLineUpShowList[i],_isChg);
		}
	}
	
	/// <summary>
	/// 阵容刷新
	/// </summary>
	/// <param name="_actorList">Actor列表</param>
	/// <param name="_heroList">卡牌列表</param>
	public void RefreshLineup(System.Collections.Generic.List<Common.Common_ActorInfo> _actorList, System.Collections.Generic.List<Common.Common_ActorInfo> _heroList)
	{
		if(_m_wTeamMemberItem != null)
		{
			_m_wTeamMemberItem.RefreshLineupData(_actorList,_heroList);
			// Re-applied after the lineup data so that the closed state matches the current
			// dungeon.
			_m_wTeamMemberItem.setSlotClosed(WCGSingleton<WCGMatchMgr>.instance.dungeonRefObj);
		}
	}
}
