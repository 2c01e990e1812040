/*
 * Builds and runs the tech-tree content grid: one cell window per actor config that has
 * technology, plus a leading cell for the race's city, ordered by operation priority and grouped
 * into TechnologyTagInfo tab records keyed by location, recommend condition and tab type.
 * _onWndInitDone must run first, because it creates the lists and subscribes to the own team's
 * card-replace, new-actor and actor-change events, which _onDiscard later removes. Tabs must be
 * registered with addNewTagInfo before initGrid, since a cell is sorted into tabs only when it is
 * created. refreshAllItem hides the previous tab's cells, shows the matching tab's and remembers
 * that tab so Tick refreshes only those cells. Team events and operation callbacks are passed on
 * to every cell, and each cell wraps its own item grid.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/* ***************************
 *	科技树的内容列表
 * ***************************/
public class WCGGGUIWndBattleTechnologyGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoBattleTechnologyGridSubItem, WCGGGUIMonoBattleTechnologyGrid, WCGGGUIWndBattleTechnologyGridSubItem>
{
    /// <summary>
    /// Holds the cells shown under one tab. It only keeps references: one cell can sit in several
    /// tabs, and discardList drops the references without discarding the cells, which
    /// _clearAllActor does through the grid's own list.
    /// </summary>
    public class TechnologyTagInfo
    {
        // 当前区域的类型（军事区／发展区）  
        private EWCGActorLocation _m_eLocationType;
        //根据此属性来判断该内容显示科技树的那个页签  城市等级建筑页签，因为科技的类型而分配  （通过静态类来实现的静态类）  推荐页签
        private int _m_iRecommend_condition;
        //当前是属于那个科技树的页签
        private EWCGTechnologyTabType _m_eTechnologyType;
        //科技项的格子列表
        private List<WCGGGUIWndBattleTechnologyGridSubItem> _m_sBattleTechnologyGridSubItemList;

        //科技树的构造函数
        public TechnologyTagInfo(EWCGActorLocation _locationType,int _recommend_condition,EWCGTechnologyTabType _technologyTabType)
        {
            _m_eLocationType = _locationType;
            _m_iRecommend_condition = _recommend_condition;
            _m_eTechnologyType = _technologyTabType;
            // A tab starts with an empty list. discardList later sets it to null, and readers such
            // as refreshAllItem check for that.
            _m_sBattleTechnologyGridSubItemList = new List<WCGGGUIWndBattleTechnologyGridSubItem>();
        }
        public EWCGActorLocation LocationType
        {
            get { return _m_eLocationType; }
        }
        public int Recommend_condition
        {
            get { return _m_iRecommend_condition; }
        }
        public EWCGTechnologyTabType TechnologyType
        {
            get { return _m_eTechnologyType; }
        }
        public List<WCGGGUIWndBattleTechnologyGridSubItem> BattleTechnologyGridSubItemList
        {
            get { return _m_sBattleTechnologyGridSubItemList; }
        }

        //table中添加格子
        public void addItem(WCGGGUIWndBattleTechnologyGridSubItem _item)
        {
            // Null cells are skipped. Duplicates are not checked.
            if (_item != null)
                BattleTechnologyGridSubItemList.Add(_item);
        }

        //释放内容列表
        public void discardList()
        {
            if (_m_sBattleTechnologyGridSubItemList == null)
                return;

            _m_sBattleTechnologyGridSubItemList.Clear();
            // The list is set to null rather than left empty, so null checks elsewhere treat the
            // tab as released.
            _m_sBattleTechnologyGridSubItemList = null;
        }
    }

    //最后一次选中的科技树项
    private TechnologyTagInfo _m_sLastTechnologyTagInfo = null;
    /// <summary>
    /// Tab records registered by addNewTagInfo; refreshAllItem searches them and
    /// _classifyIntoStructure fills them.
    /// </summary>
    private List<TechnologyTagInfo> _m_sTechnologyTagInfoList = null;
    /// <summary>
    /// Every cell window created through _createItemWnd, in display order once _sortAllSubItem has
    /// run; the event handlers and _clearAllActor walk this list.
    /// </summary>
    private List<WCGGGUIWndBattleTechnologyGridSubItem> _m_wBattleTechnologyGridSubItemList = null;

    /// <summary>
    /// Actor configs that already have a cell, used by initGrid and _addNewSubItemData to skip
    /// repeats.
    /// </summary>
    private List<WCGActorRefObj> _m_lActorRefList = null;

    //构造函数
    public WCGGGUIWndBattleTechnologyGrid(WCGGGUIMonoBattleTechnologyGrid _containerMono) : base(_containerMono) { }
    /// <summary>
    /// Records each new cell so event forwarding and discard reach it; the list must already exist,
    /// which _onWndInitDone ensures.
    /// </summary>
    protected override WCGGGUIWndBattleTechnologyGridSubItem _createItemWnd(WCGGGUIMonoBattleTechnologyGridSubItem _itemMono)
    {
        WCGGGUIWndBattleTechnologyGridSubItem item = new WCGGGUIWndBattleTechnologyGridSubItem(_itemMono);
        if (item != null)
        {
            _m_wBattleTechnologyGridSubItemList.Add(item);
        }
        return item;
    }
    //科技树中的的内容列表构建

    /// <summary>
    /// 构建科技树中格子的数据
    /// </summary>
    /// <param name="_actorRefList">城市中的Actor列表</param>
    /// <param name="_raceId">种族的id</param>
    public void initGrid(List<WCGLinkActor> _actorRefList, long _raceId)
    {
        if (_actorRefList == null)
        {
            Debug.LogError("it's not have Actor to show!");
            return;
        }

        // Both lists come from _onWndInitDone and are nulled by _clearAllActor, so nothing is
        // built before init or after discard.
        if (_m_wBattleTechnologyGridSubItemList == null || _m_lActorRefList == null)
            return;

        WCGGGUIWndBattleTechnologyGridSubItem item;
        //在结构内容列表中插入，初始化，放到所有页签中的种族城市科技项,这是第一个  
        WCGRaceRefObj raceRef = WCGSingleton<WCGRefCoreMgr>.instance.raceMap.getRef(_raceId);
        if (raceRef != null)
        {
            item = addItemWnd();
            if (item != null)
            {
                // The city cell is created ahead of the actor cells and never goes through
                // _sortAllActorRef; it joins every tab that exists at this moment.
                WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(raceRef.race_city_id);
                item.initItemsGrid(actorRef);

                for (int i = 0; i < _m_sTechnologyTagInfoList.Count; i++)
                {
                    if (_m_sTechnologyTagInfoList[i] != null)
                        _m_sTechnologyTagInfoList[i].addItem(item);
                }

                // Cells start hidden; refreshAllItem shows only the selected tab's cells.
                item.hideWnd();
            }
        }
        //传入进来的Actor列表
        for (int i = 0; i < _actorRefList.Count; i++)
        {
            // Filters run in this order: null entry or id 0, missing config, already listed, then
            // no technology (science_or_not false). For example, the same actor id passed twice
            // yields one cell.
            if (_actorRefList[i] == null || _actorRefList[i].Id == 0)
                continue;
            //在配置表中 获得
            WCGActorRefObj actorRef = WCGSingleton<WCGRefCoreMgr>.instance.actorMap.getRef(_actorRefList[i].Id);
            if (actorRef == null)
            {
                continue;
            }
            //如果_m_lActorRefList中已经包含进列表中就不进行操作
            if (_m_lActorRefList.Contains(actorRef))
            {
                continue;
            }
            //某段内容如果没有科技项
            if (!actorRef.science_or_not)
            {
                continue;
            }
            _m_lActorRefList.Add(actorRef);
        }

        // Sorting before the cells are created makes creation order follow judgeDeal: nonzero
        // priorities ascending, ties by id, priority 0 last.
        _sortAllActorRef(_m_lActorRefList, _m_lActorRefList.Count);

        for (int i = 0; i < _m_lActorRefList.Count; i++)
        {
            item = addItemWnd();
            if (item != null)
            {
                //初始化
                item.initItemsGrid(_m_lActorRefList[i]);
                // Tab membership is fixed here, so a tab added later does not receive this cell.
                _classifyIntoStructure(item);
                item.hideWnd();
            }
        }
    }


    //双向冒泡排序
    private void _sortAllActorRef(List<WCGActorRefObj> _actorRefList, int _count)
    {
        if (_actorRefList == null)
        {
            return;
        }
        // Each round moves the entry judgeDeal ranks last up to right, then the entry it ranks
        // first down to left, shrinking the range from both ends. _count is not checked against
        // the list size. Example with priorities [0,3,1]: the forward pass gives [3,1,0], right
        // drops to 1, and the backward pass gives [1,3,0].
        for (int left = 0, right = _count - 1; left < right;)
        {
            for (int i = left; i < right; i++)
            {
                // judgeDeal also returns false on a full tie, so equal entries are swapped; the
                // order stays valid.
                if (judgeDeal(_actorRefList[i], _actorRefList[i + 1]) == false)
                {
                    WCGActorRefObj temp = _actorRefList[i];
                    _actorRefList[i] = _actorRefList[i + 1];
                    _actorRefList[i + 1] = temp;
                }
            }
            right--;
            for (int i = right; i > left; i--)
            {
                if (judgeDeal(_actorRefList[i], _actorRefList[i - 1]) == true)
                {
                    WCGActorRefObj temp = _actorRefList[i];
                    _actorRefList[i] = _actorRefList[i - 1];
                    _actorRefList[i - 1] = temp;
                }
            }
            left++;
        }
    }
    /// <summary>
    /// Same cocktail sort, but it swaps sibling indexes of the windows together with the list
    /// entries, so list positions keep matching on-screen positions after a swap.
    /// </summary>
    public void _sortAllSubItem(List<WCGGGUIWndBattleTechnologyGridSubItem> _SubItemlist, int _count)
    {
        if (_SubItemlist == null)
        {
            return;
        }

        for (int left = 0, right = _count - 1; left < right;)
        {
            for (int i = left; i < right; i++)
            {
                if (judgeDeal(_SubItemlist[i], _SubItemlist[i + 1]) == false)
                {
                    // The first transform's index is saved before it moves, because the second
                    // SetSiblingIndex needs that old value.
                    int temp = _SubItemlist[i].wnd.transform.GetSiblingIndex();
                    _SubItemlist[i].wnd.transform.SetSiblingIndex(_SubItemlist[i + 1].wnd.transform.GetSiblingIndex());
                    _SubItemlist[i + 1].wnd.transform.SetSiblingIndex(temp);
                    WCGGGUIWndBattleTechnologyGridSubItem tempItem = _SubItemlist[i];
                    _SubItemlist[i] = _SubItemlist[i + 1];
                    _SubItemlist[i + 1] = tempItem;
                }
            }
            right--;
            for (int i = right; i > left; i--)
            {
                if (judgeDeal(_SubItemlist[i], _SubItemlist[i - 1]) == true)
                {
                    int temp = _SubItemlist[i].wnd.transform.GetSiblingIndex();
                    _SubItemlist[i].wnd.transform.SetSiblingIndex(_SubItemlist[i - 1].wnd.transform.GetSiblingIndex());
                    _SubItemlist[i - 1].wnd.transform.SetSiblingIndex(temp);
                    WCGGGUIWndBattleTechnologyGridSubItem tempItem = _SubItemlist[i];
                    _SubItemlist[i] = _SubItemlist[i - 1];
                    _SubItemlist[i - 1] = tempItem;
                }
            }
            left++;
        }
    }
    //最低要求为 arg1<arg2   找出最小值
    private bool judgeDeal(WCGActorRefObj _arg1, WCGActorRefObj _arg2)
    {
        // A null argument is logged and counts as "not before", so the sort swaps it onward.
        if (_arg1 == null || _arg2 == null)
        {
            Debug.LogError("QuickSort judgeDeal has Error occurred,some arg is null");
            return false;
        }
        // Returns true when _arg1 goes before _arg2. Priority 0 ranks after any nonzero priority.
        // For example, (0, any) against (3, any) gives false and (3, any) against (0, any) gives
        // true.
        if (_arg1.operation_priority == 0 && _arg2.operation_priority != 0)
        {
            return false;
        }
        else if (_arg1.operation_priority != 0 && _arg2.operation_priority == 0)
        {
            return true;
        }

        // Nonzero priorities go in ascending order and equal ones by lower id. For example, (2, id
        // 7) against (2, id 9) gives true, and a full tie gives false.
        if (_arg1.operation_priority < _arg2.operation_priority)
        {
            return true;
        }
        else if (_arg1.operation_priority == _arg2.operation_priority)
        {
            if (_arg1.id < _arg2.id)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    //按格子的操作优先级和ActorID比较先后
    private bool judgeDeal(WCGGGUIWndBattleTechnologyGridSubItem _arg1, WCGGGUIWndBattleTechnologyGridSubItem _arg2)
    {
        if (_arg1 == null || _arg2 == null)
        {
            Debug.LogError("QuickSort judgeDeal has Error occurred,some arg is null");
            return false;
        }
        // Same ordering, read from the cell. A cell with no bound actor reports priority 0 and id
        // -1, so it comes first among the priority-0 cells at the end.
        if (_arg1.OperationPriority() == 0 && _arg2.OperationPriority() != 0)
        {
            return false;
        }
        else if (_arg1.OperationPriority() != 0 && _arg2.OperationPriority() == 0)
        {
            return true;
        }

        if (_arg1.OperationPriority() < _arg2.OperationPriority())
        {
            return true;
        }
        else if (_arg1.OperationPriority() == _arg2.OperationPriority())
        {
            if (_arg1.ActorID() < _arg2.ActorID())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }



    /// <summary>
    /// 根据选中的条件刷新内容表格中显示的格子
    /// </summary>
    /// <param name="_cityLevel">得到的城市的等级</param>
    /// <param name="_location">军事区域还是发展区域</param>
    /// <param name="_technologyTabType">科技项的类型 用于判断使得最后的判断结果是在哪一个页面中的tab中</param>
    public void refreshAllItem(long _cityLevel, EWCGActorLocation _location, EWCGTechnologyTabType _technologyTabType)
    {
        //当content表中的格子集合的数据不存在的时候不进行操作
        if (_m_sTechnologyTagInfoList == null)
            return;
        TechnologyTagInfo _technologyInfo;

        //隐藏上一次选中页签中的格子
        if (_m_sLastTechnologyTagInfo != null && _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList != null)
        {
            for (int i = 0; i < _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList.Count; i++)
            {
                _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList[i].hideWnd();
            }
        }
        //三项条件都符合的页签中的格子显示出来，并且保存这次选择的页签

        for (int i = 0; i < _m_sTechnologyTagInfoList.Count; i++)
        {
            _technologyInfo = _m_sTechnologyTagInfoList[i];
            if (_technologyInfo == null || _technologyInfo.BattleTechnologyGridSubItemList == null)
            {
                return;
            }
            // All three keys must match; the long _cityLevel is compared with the int condition.
            // If several tabs match, each is shown and the last one is remembered. If none
            // matches, the old tab stays remembered even though its cells are now hidden.
            if (_technologyInfo.LocationType == _location && _technologyInfo.Recommend_condition == _cityLevel && _technologyInfo.TechnologyType == _technologyTabType)
            {
                for (int j = 0; j < _technologyInfo.BattleTechnologyGridSubItemList.Count; j++)
                {
                    _technologyInfo.BattleTechnologyGridSubItemList[j].showWnd();
                }
                _m_sLastTechnologyTagInfo = _technologyInfo;
            }
        }
    }

    /// <summary>
    /// Debug aid: logs each tab's location and condition as errors, then the actor id of each cell
    /// in tabs matching both keys. Tab type is ignored.
    /// </summary>
    public void testDebug(EWCGActorLocation _location, int _recommend_condition)
    {
        if (_m_sTechnologyTagInfoList == null)
            return;

        for (int i = 0; i < _m_sTechnologyTagInfoList.Count; i++)
        {
            UnityEngine.Debug.LogError(_m_sTechnologyTagInfoList[i].LocationType + "   --   " + _m_sTechnologyTagInfoList[i].Recommend_condition);

            if (_m_sTechnologyTagInfoList[i].LocationType == _location && _m_sTechnologyTagInfoList[i].Recommend_condition == _recommend_condition)
            {
                for (int j = 0; j < _m_sTechnologyTagInfoList[i].BattleTechnologyGridSubItemList.Count; j++)
                {
                    UnityEngine.Debug.LogError("找到了");
                    WCGGGUIWndBattleTechnologyGridSubItem tempItem = _m_sTechnologyTagInfoList[i].BattleTechnologyGridSubItemList[j];
                    UnityEngine.Debug.LogError(tempItem.ActorID());
                }
            }
        }
    }



    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }

    /// <summary>
    /// Empties the lists but keeps them allocated. Subscriptions and the remembered tab stay, and
    /// the cells are not discarded here.
    /// </summary>
    protected override void _onReset()
    {
        if (_m_wBattleTechnologyGridSubItemList != null)
        {
            _m_wBattleTechnologyGridSubItemList.Clear();
        }
        if (_m_sTechnologyTagInfoList != null)
        {
            _m_sTechnologyTagInfoList.Clear();
        }
        if (_m_lActorRefList != null)
        {
            _m_lActorRefList.Clear();
        }
    }
    protected override void _onDiscard()
    {
        // Cells are discarded first, then the three subscriptions from _onWndInitDone are removed.
        // They are removed only while the battle stage instance exists.
        _clearAllActor();
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.onCardSelectReplace -= changeSubItemData;
        }
       
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.onAddNewActorToTeam -= _addNewSubItemData;
        }
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam._m_dActorListChg -= _actorChangeDelegate;
        }
    }

    /// <summary>
    /// Lists are created only when null, so their contents survive a repeat call. The subscriptions
    /// below pair with the removals in _onDiscard.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (_m_wBattleTechnologyGridSubItemList == null)
        {
            _m_wBattleTechnologyGridSubItemList = new List<WCGGGUIWndBattleTechnologyGridSubItem>();
        }

        if (_m_sTechnologyTagInfoList == null)
        {
            _m_sTechnologyTagInfoList = new List<TechnologyTagInfo>();
        }

        if (_m_lActorRefList == null)
        {
            _m_lActorRefList = new List<WCGActorRefObj>();
        }
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.onCardSelectReplace += changeSubItemData;
        }
      
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.CardMgr.onAddNewActorToTeam += _addNewSubItemData;
        }
        if (_AWCGGStageBattle.instance != null)
        {
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam._m_dActorListChg += _actorChangeDelegate;
        }
    }

    /// <summary>
    /// Passes each own-team actor change to every cell, hidden ones included.
    /// </summary>
    private void _actorChangeDelegate(WCGActorLogic _logic, EWCGActorChgType _actorChgType)
    {
        if (_logic == null || _m_wBattleTechnologyGridSubItemList == null)
            return;

        WCGGGUIWndBattleTechnologyGridSubItem item;
        for (int i = 0; i < _m_wBattleTechnologyGridSubItemList.Count; i++)
        {
            item = _m_wBattleTechnologyGridSubItemList[i];
            if (item == null)
                continue;

            item.actorChangeDelegate(_logic, _actorChgType);
        }
    }

    //释放所有格子以及页签和Actor列表
    private void _clearAllActor()
    {
        if (_m_wBattleTechnologyGridSubItemList != null)
        {
            WCGGGUIWndBattleTechnologyGridSubItem item;
            for (int i = 0; i < _m_wBattleTechnologyGridSubItemList.Count; i++)
            {
                item = _m_wBattleTechnologyGridSubItemList[i];
                if (item == null)
                    continue;

                item.discard();
            }
            _m_wBattleTechnologyGridSubItemList.Clear();
            // Once this list is null, initGrid and the event handlers return early.
            _m_wBattleTechnologyGridSubItemList = null;
        }

        if (_m_sTechnologyTagInfoList != null)
        {
            TechnologyTagInfo tagInfo;
            for (int i = 0; i < _m_sTechnologyTagInfoList.Count; i++)
            {
                tagInfo = _m_sTechnologyTagInfoList[i];
                if (tagInfo == null)
                    continue;

                // Tab records stay in the list, but their cell lists become null.
                tagInfo.discardList();
            }
        }

        if (_m_lActorRefList != null)
            _m_lActorRefList.Clear();
        // Nulled even if it was already null, so _addNewSubItemData ignores later new actors.
        _m_lActorRefList = null;
    }

    //添加页签
    public void addNewTagInfo(EWCGActorLocation _locationType, int _recommend_condition, EWCGTechnologyTabType _technologyTabType)
    {
        //存储table界面的类
        _m_sTechnologyTagInfoList.Add(new TechnologyTagInfo(_locationType, _recommend_condition, _technologyTabType));
    }

    //将格子内容插入到合适页签
    private void _classifyIntoStructure(WCGGGUIWndBattleTechnologyGridSubItem _item)
    {
        //不存在的时候不进行操作
        if (_m_sTechnologyTagInfoList == null)
            return;

        TechnologyTagInfo tempInfo;

        for (int i = 0; i < _m_sTechnologyTagInfoList.Count; i++)
        {
            // The three tests are independent, so one cell can join several tabs: every ALL tab,
            // every RECOMMOND tab for which _checkRecItem finds a recommended operation, and any
            // tab whose location and condition equal the cell's, whatever that tab's type. For
            // example, a DEVELOP cell with condition 2 joins the ALL tab and a (DEVELOP, 2) tab.
            tempInfo = _m_sTechnologyTagInfoList[i];

            //页签类型为NULL的情况下 插入格子
            if (tempInfo.TechnologyType == EWCGTechnologyTabType.ALL)
            {
                tempInfo.addItem(_item);
            }

            //科技树的页签为推荐的情况下且格子中有推荐的操作的情况下 插入格子
            if (tempInfo.TechnologyType == EWCGTechnologyTabType.RECOMMOND && _checkRecItem(_item, tempInfo) == true)
            {
                tempInfo.addItem(_item);
            }
            //自身的item的区域类型和城市等级与页签一致的 直接加入
            if (tempInfo.LocationType == _item.getLocationType() && tempInfo.Recommend_condition == _item.Recommend_condition())
            {
                tempInfo.addItem(_item);
            }
        }
    }

    private bool _checkRecItem(WCGGGUIWndBattleTechnologyGridSubItem _item, TechnologyTagInfo _tempInfo)
    {
        if (_item == null || _tempInfo == null)
        {
            return false;
        }

        if (_item.BattleTechnologyItemsGrid == null)
        {
            return false;
        }
        // Returns true as soon as any technology entry's operation has recommond_or_not set; an
        // empty list gives false.
        List<WCGGGUIWndCommonTechnologyItem> technologyItemsGrids = _item.BattleTechnologyItemsGrid.TechnologItemList;

        if (technologyItemsGrids == null)
            return false;

        for (int i = 0; i < technologyItemsGrids.Count; i++)
        {
            if (technologyItemsGrids[i].Operation.recommond_or_not == true)
                return true;
        }
        return false;
    }

    //遍历刷新选项格子状态
    public void checkAllSubItemProgressAndState()
    {
        // Only the remembered tab's cells are refreshed; cells in other tabs are left as they are.
        if (_m_sLastTechnologyTagInfo == null || _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList == null)
        {
            return;
        }
        List<WCGGGUIWndBattleTechnologyGridSubItem> tempTechnologyList = _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList;

        for (int i = 0; i < tempTechnologyList.Count; i++)
        {
            tempTechnologyList[i].checkAllOperationProgressAndState();
        }
    }
    //当处于推荐页签的时候，ui的更新调用该函数
    private void _checkTagSelectState()
    {
        if (_m_sLastTechnologyTagInfo == null)
        {
            return;
        }
        //只有在科技树面板状态为推荐页签的时候才会被调用
        if (_m_sLastTechnologyTagInfo.TechnologyType != EWCGTechnologyTabType.RECOMMOND)
        {
            return;
        }

        if (_m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList == null || _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList.Count == 0)
        {
            return;
        }
        // Each cell shows or hides itself by its own recommendation state, so on this tab
        // visibility is decided every tick and not only by refreshAllItem.
        for (int i = 0; i < _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList.Count; i++)
        {
            _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList[i].checkRecommonOperationState();
        }
    }

    public void Tick()
    {
        // Does nothing while the tech-tree window is hidden. Progress is refreshed before
        // recommend-tab visibility.
        if (WCGGGUIWndBattleTechnologyTrees.instance.isShow == false)
            return;
        checkAllSubItemProgressAndState();
        if (_m_sLastTechnologyTagInfo != null && _m_sLastTechnologyTagInfo.TechnologyType == EWCGTechnologyTabType.RECOMMOND)
        {
            _checkTagSelectState();
        }
    }

    private void changeSubItemData(WCGActorRefObj _fromAcotrRef, int _fromActorLevel, WCGActorRefObj _toActorRef, int _toActorLevel)
    {
        if (_m_wBattleTechnologyGridSubItemList == null)
            return;

        WCGGGUIWndBattleTechnologyGridSubItem temp;
        for (int i = 0; i < _m_wBattleTechnologyGridSubItemList.Count; i++)
        {
            temp = _m_wBattleTechnologyGridSubItemList[i];
            if (temp == null)
            {
                continue;
            }
            // Cells bound to the replaced actor's id are re-bound to the new actor; the level
            // arguments are not used. All cells are re-sorted afterwards, since the new actor's
            // priority and id can change their order.
            if (temp.ActorID() == _fromAcotrRef.id)
            {
                temp.initItemsGrid(_toActorRef);
            }
        }

        _sortAllSubItem(_m_wBattleTechnologyGridSubItemList, _m_wBattleTechnologyGridSubItemList.Count);
    }

    private void _addNewSubItemData(WCGActorRefObj _acotrRef, int _actorLevel)
    {
        if (_m_lActorRefList == null)
            return;
        // Same filters as initGrid apart from the id-0 check, so a repeated or non-technology
        // actor adds no cell.
        if (_acotrRef == null || _m_lActorRefList.Contains(_acotrRef) || !_acotrRef.science_or_not)
            return;
        //加入新的Actor并重新排序
        _m_lActorRefList.Add(_acotrRef);
        _sortAllActorRef(_m_lActorRefList, _m_lActorRefList.Count);

        WCGGGUIWndBattleTechnologyGridSubItem item = addItemWnd();
        if (item != null)
        {
            item.initItemsGrid(_acotrRef);
            _classifyIntoStructure(item);
            item.hideWnd();
            // The new cell is shown only if it was classified into the remembered tab, so an open
            // tab updates without a call to refreshAllItem.
            if (_m_sLastTechnologyTagInfo != null && _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList != null && _m_sLastTechnologyTagInfo.BattleTechnologyGridSubItemList.Contains(item))
                item.showWnd();
        }

        // Re-sorting the windows moves the new cell into its ranked sibling slot.
        _sortAllSubItem(_m_wBattleTechnologyGridSubItemList, _m_wBattleTechnologyGridSubItemList.Count);
    }

    public void onActorOperationComplete(WCGActorLogic _logic, WCGActorOperation _operation)
    {
        if (_m_wBattleTechnologyGridSubItemList == null)
            return;

        for (int i = 0; i < _m_wBattleTechnologyGridSubItemList.Count; i++)
        {
            // Forwarded to every cell whether shown or hidden.
            _m_wBattleTechnologyGridSubItemList[i].onActorOperationComplete(_logic, _operation);
        }
    }

    public void onRefreshAllItem()
    {
        if (_m_wBattleTechnologyGridSubItemList == null)
            return;

        for (int i = 0; i < _m_wBattleTechnologyGridSubItemList.Count; i++)
        {
            // Forwarded to every cell whether shown or hidden.
            _m_wBattleTechnologyGridSubItemList[i].onRefreshAllItem();
        }
    }
}
