/// <summary>
/// Keeps a reusable list of team-member slot windows matched to a list of member records.
/// setItemsList grows the list through the container's addItemWnd, refreshes one slot per member
/// and hides any leftovers. The shown count it stores feeds later single-slot refreshes. The lookup
/// methods find slots by member UID to flash an error, toggle lineup controls or reload lineup
/// data.
/// </summary>
public class WCGGGUIWndTeamMemberGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoTeamMemberGridItem,WCGGGUIMonoTeamMemberGrid,WCGGGUIWndTeamMemberGridItem> {
	private System.Collections.Generic.List<WCGGGUIWndTeamMemberGridItem> _m_lItemList;
	private int _m_iShowNum = 0;
	public WCGGGUIWndTeamMemberGrid(WCGGGUIMonoTeamMemberGrid _containerMono) : base(_containerMono) {
		
	}
	public System.Collections.Generic.List<WCGGGUIWndTeamMemberGridItem> ItemList{
		get{return _m_lItemList;}
	}
	protected override WCGGGUIWndTeamMemberGridItem _createItemWnd (WCGGGUIMonoTeamMemberGridItem _itemMono) {
		
		return new WCGGGUIWndTeamMemberGridItem(_itemMono);
	}
	protected override void _onShowWnd () {
	}
	protected override void _onHideWnd () {
		
	}
	protected override void _onReset () {
		
	}
	protected override void _onDiscard () {
		
	}
	protected override void _onWndInitDone () {
		
		// The list is created only here, so refreshItem and RefreshItemLineup, which don't check
		// it for null, need init done first.
		_m_lItemList = new System.Collections.Generic.List<WCGGGUIWndTeamMemberGridItem>(); 
	}
	public void	setItemsList(System.Collections.Generic.List<WCGTeamMemberInfo> _playerList,bool _isCanChangeLineup = true)
	{
		
		if(null == _playerList)
		{
			return ;
		}
		WCGGGUIWndTeamMemberGridItem item = null;
		WCGTeamMemberInfo info = null;
		
		int i = 0;
		int showNum = 0;
		for(i=0;i<_playerList.Count;++i)
		{
			info = _playerList[i];
			// Slots are reused by index; a new one is created only when there are more players
			// than slots.
			if(i >= _m_lItemList.Count)
			{
				//add
				item = addItemWnd();
				if(null == item)
				{
					// A failed creation skips that player and isn't counted, so the next player
					// tries creation again.
					continue;
				}
				_m_lItemList.Add(item);
				
			}else{
				item = _m_lItemList[i];
			}
			item.showWnd();
			// Every slot gets the player count as its maximum, and the voice flag is set only when
			// there are at least two players.
			item.refreshItem(info,true,false,false,_playerList.Count,false,_playerList.Count > 1,_isCanChangeLineup);
			++showNum;
		}
		_m_iShowNum = showNum;
		//刷新剩余的itemts
		for(i=showNum;i<_m_lItemList.Count;++i)
		{
			_m_lItemList[i].hideWnd();
		}
	}
	/// <summary>
	/// 显示出错提示
	/// </summary>
	public void	showLineUpError()
	{
		WCGGGUIWndTeamMemberGridItem item = null ;
		if(null != _m_lItemList)
		{
			//刷新阵形
			for(int i = 0;i<_m_lItemList.Count;++i)
			{
				item = _m_lItemList[i];
				if(null == item)
				{
					continue;
				}
				if(item.IsSelf)
				{
					item.showError();
				}
			}
		}
	}
	/// <summary>
	/// 阵容按钮显示隐藏
	/// </summary>
	public void	chgLineUpShow(long _uid,bool _Changing)
	{
		if(null == _m_lItemList)
		{
			return ;
		}

		WCGGGUIWndTeamMemberGridItem item = null ;
		for(int i = 0;i<_m_lItemList.Count;++i)
		{
			item = _m_lItemList[i];
			if(null == item)
			{
				continue;
			}

			// A slot with no member record reports Uid 0, so passing 0 matches every empty slot;
			// every match is toggled.
			if(item.Uid == _uid)
			{
				item.ChgLineUpShow(_Changing);
			}
		}
	}
	
	
	
	public void refreshItem(long _uid,WCGTeamMemberInfo _info)
	{
		for(int i = 0;i<_m_lItemList.Count;++i)
		{
			if(_m_lItemList[i].Uid == _uid)
			{
				// Only the first matching slot is updated, using the stored shown count and always
				// disallowing lineup change.
				_m_lItemList[i].refreshItem(_info,true,false,false,_m_iShowNum,false,_m_iShowNum > 1,false);
				break;
			}
		}
	}
	
	/// <summary>
	/// 刷新阵形
	/// </summary>
	public void RefreshItemLineup(long _uid, System.Collections.Generic.List<Common.Common_ActorInfo> _actorList, System.Collections.Generic.List<Common.Common_ActorInfo> _heroList)
	{
		for(int i = 0;i<_m_lItemList.Count;++i)
		{
			if(_m_lItemList[i].Uid == _uid)
			{
				_m_lItemList[i].RefreshLineup(_actorList,_heroList);
				break;
			}
		}
	}
}
