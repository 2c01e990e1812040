/*
 * A container that builds one item per entry in WCGRefCoreMgr's teamConfigList. initAllItem stores
 * the race's unlocked card count and clears the old items. It then adds and sets up one item per
 * non-null reference and hooks each click to onItemClick. _createItemWnd records every created
 * item in its own list so that _onDiscard can discard them. A click with zero unlocked cards shows
 * a tip. Otherwise the config id goes to WCGGGUIWndCardAtlas.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndTeamConfigGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoTeamConfigItem,
WCGGGUIMonoTeamConfigGrid,
WCGGGUIWndTeamConfigItem>
{
	#region variate
	// 队伍配置表的集合
	private List<WCGGGUIWndTeamConfigItem> _m_lTeamConfigItemList;

    /// <summary>
    /// 种族解锁的 卡片数量
    /// </summary>
	private int _m_iRaceUnlockedCardNum;
	#endregion
	#region constructors
	public WCGGGUIWndTeamConfigGrid(WCGGGUIMonoTeamConfigGrid _containerMono)
		: base(_containerMono)
	{}
	#endregion
	#region abstract method implements

    /// <summary>
    /// 生成上面类型的窗口
    /// </summary>
    protected override WCGGGUIWndTeamConfigItem _createItemWnd(
		WCGGGUIMonoTeamConfigItem _itemMono)
	{
		WCGGGUIWndTeamConfigItem returnItemWnd = new WCGGGUIWndTeamConfigItem(_itemMono);

		if (returnItemWnd != null)
		{
			// Tracked here so that _onDiscard can discard each item this container created.
			_m_lTeamConfigItemList.Add(returnItemWnd);
		}
		return returnItemWnd;
	}

	/// <summary>
	/// 显示时调用
	/// 由上函数showWnd()自动调用
	/// </summary>
	protected override void _onShowWnd()
	{ }
    
	/// <summary>
	/// 隐藏时调用
	/// 由上函数hideWnd()自动调用
	/// </summary>
	protected override void _onHideWnd()
    { }

	/// <summary>
	/// 重置
	/// 主要指其子控件的重置，目前好像没用到
	/// 由上函数resetWnd()自动调用
	/// </summary>
	protected override void _onReset()
    { }

	/// <summary>
	/// 销毁
	/// 主要指其子控件的销毁
	/// 由上函数discard()自动调用
	/// </summary>
	protected override void _onDiscard()
    {
		if (_m_lTeamConfigItemList != null)
        {
			foreach (WCGGGUIWndTeamConfigItem item in _m_lTeamConfigItemList)
            {
				if (item == null)
                {
                    continue;
                }
                item.discard();
            }
			_m_lTeamConfigItemList.Clear();
			// Nulled after discard. The list is created again only by _onWndInitDone.
			_m_lTeamConfigItemList = null;
        }
    }
    
    /// <summary>
    /// mono属性赋值完成时
    /// 由gui队列控制器建立或初始化时调用一次，标志着整个wnd建立完成
    /// </summary>
    protected override void _onWndInitDone()
    {
		_m_lTeamConfigItemList = new List<WCGGGUIWndTeamConfigItem>();
    }
	#endregion
	#region public method

	public void initAllItem(int _raceUnlockedCardNum)
    {
		// Stored so later clicks use the count from the most recent init, not a count read at
		// click time.
		_m_iRaceUnlockedCardNum = _raceUnlockedCardNum;

		// Old items are cleared before new ones are added, so repeated inits do not stack.
		clearAll();

        foreach (WCGTeamConfigRefObj refObj in WCGSingleton<WCGRefCoreMgr>.instance.teamConfigList)
        {
            if (refObj == null)
            {
                continue;
            }
            WCGGGUIWndTeamConfigItem itemWnd = addItemWnd();
            if (itemWnd != null)
            {
                // With a count of 0 or less the item draws its button grayed.
                itemWnd.setItem(refObj, _m_iRaceUnlockedCardNum);
				// The handler is added with +=, so it stacks if this item's clickDelegate already
				// held one.
				itemWnd.clickDelegate += onItemClick;
            }
        }
    }
	#endregion
	#region gui input event handle
	/// <summary>
	/// Raises the item click event.
	/// 点击 技能配置
	/// </summary>
	/// <param name="_teamConfigRef">_team config reference.</param>
	private void onItemClick(WCGTeamConfigRefObj _teamConfigRef)
	{
		if (_teamConfigRef == null)
			return ;

		// A count of 0 means the race has no unlocked card. A tip asks the player to get a card
		// first instead of opening the config.
		if (_m_iRaceUnlockedCardNum == 0)
		{
			WCGGGUIWndCenterTips.instance.showTextInfo(WCGSingleton<WCGTextTranslate>.instance.getLanguage(
				"#*to_get_card_firstly"));
			return ;
		}

		WCGGGUIWndCardAtlas.instance.onTeamConfigBtnClick(_teamConfigRef.id);
	}
	#endregion
}
