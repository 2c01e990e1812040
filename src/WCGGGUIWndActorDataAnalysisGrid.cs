/*
 * Builds a grid of actor analysis rows from a team result: one summary row for the team, then one
 * child row per non-null actor battle entry. Each summary row and its children form an
 * ActorAnalysisData group, kept in a list. The summary row's show/hide button event goes to
 * _clickShowHideBtn, which finds the group by that row and shows or hides its children.
 * subWndItemInit relies on _onWndInitDone having created the group list first. _onReset empties
 * the list and _onDiscard drops it.
 */
#pragma warning disable 0169
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using GarvaFen;

/// <summary>
/// ALGUIWndSubContainer(GarvaFen) 的封装 
/// </summary>
public class WCGGGUIWndActorDataAnalysisGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonActorAnalysisItem, WCGGGUIMonoActorDataAnalysisGrid, WCGGGUIWndCommonActorAnalysisItem>
{
    /// <summary>
    /// One group per summary row that has an analysis manager. It is created in _onWndInitDone,
    /// cleared on reset and set to null on discard. _clickShowHideBtn scans it by reference to find
    /// the clicked row's group.
    /// </summary>
    private List<ActorAnalysisData> _m_dActorAnalysisDateList;
    /// <summary>
    /// Scratch reference to the row most recently added by subWndItemInit. It holds the summary row
    /// first and is then reused for each child row.
    /// </summary>
    private WCGGGUIWndCommonActorAnalysisItem _m_wTempWndItem;
    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndActorDataAnalysisGrid(WCGGGUIMonoActorDataAnalysisGrid _containerMono) : base(_containerMono){}

	#region 属性接口

	#endregion

    #region 外部接口

    protected override WCGGGUIWndCommonActorAnalysisItem _createItemWnd(WCGGGUIMonoCommonActorAnalysisItem _itemMono)
    {
        return new WCGGGUIWndCommonActorAnalysisItem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        // The list exists only if _onWndInitDone found a wnd, so reset must tolerate null.
        if(null != _m_dActorAnalysisDateList)
        {
            _m_dActorAnalysisDateList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        if(null != _m_dActorAnalysisDateList)
        {
            _m_dActorAnalysisDateList.Clear();
        }
        _m_dActorAnalysisDateList = null;
    }

    protected override void _onWndInitDone()
    {
        // Without a wnd the group list is left null, and the handlers that test it do nothing.
        if (null == wnd)
        {
            return;
        }
        _m_dActorAnalysisDateList = new List<ActorAnalysisData>();
    }

    /// <summary>
    /// Adds a summary row, then one child row per non-null actor entry, and finally hides the
    /// children so the group starts collapsed. For example, three entries with one null add three
    /// rows: the summary and two children.
    /// </summary>
    public void subWndItemInit(WCGTeamResult _teamReslut,bool _isSelf)
    {
        if(null == _teamReslut)
        {
            return;
        }

        _m_wTempWndItem = addItemWnd();
        if (null == _m_wTempWndItem)
        {
            return;
        }

        _m_wTempWndItem.setRefInfoSum(_teamReslut);
        _m_wTempWndItem.setColor(_isSelf);
        // The summary row's button routes here. _clickShowHideBtn matches this row object against
        // each group's ParentNodeItem.
        _m_wTempWndItem.ClickShowHideBtn += _clickShowHideBtn;
        // With no team or analysis manager, only the summary row exists and no group is recorded.
        // Clicking its button then matches nothing.
        if((null == _teamReslut.Team) || (null == _teamReslut.Team.DataAnalysisMgr))
        {
            return;
        }
        // The group is registered before any children are added. A null or empty actor list
        // therefore still leaves a group keyed on this summary row.
        ActorAnalysisData actorAnalysisData = new ActorAnalysisData(_m_wTempWndItem);
        _m_dActorAnalysisDateList.Add(actorAnalysisData);
        List<WCGBattleDataAnalysisMgr.ActorBattleData> heroBattleList = _teamReslut.Team.DataAnalysisMgr.ActorBattelDataList;

        // Returning here skips the final setVisible(false), but the group has no children to hide.
        if(null == heroBattleList)
        {
            return;
        }

        for(int i = 0;i < heroBattleList.Count; ++i)
        {
            if(null == heroBattleList[i])
            {
                continue;
            }

            // A null row stops the loop early. That also skips the final setVisible(false) for the
            // children already added.
            _m_wTempWndItem = addItemWnd();
            if (null == _m_wTempWndItem)
            {
                return;
            }

            _m_wTempWndItem.setRefInfoItem(heroBattleList[i]);
            _m_wTempWndItem.setColor(_isSelf);
            actorAnalysisData.addItem(_m_wTempWndItem);
        }

        // Collapses the group so only the summary row remains shown.
        actorAnalysisData.setVisible(false);
    }

    /// <summary>
    /// _isShow comes from the row's event. Every group whose parent is the clicked row, compared by
    /// reference, has its children shown or hidden to match.
    /// </summary>
    private void _clickShowHideBtn(bool _isShow, WCGGGUIWndCommonActorAnalysisItem _item)
    {
        if (null == _m_dActorAnalysisDateList)
            return;
        if(_isShow)
        {
            for(int i = 0;i < _m_dActorAnalysisDateList.Count; ++i)
            {
                if(_m_dActorAnalysisDateList[i].ParentNodeItem == _item)
                {
                    _m_dActorAnalysisDateList[i].setVisible(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < _m_dActorAnalysisDateList.Count; ++i)
            {
                if (_m_dActorAnalysisDateList[i].ParentNodeItem == _item)
                {
                    _m_dActorAnalysisDateList[i].setVisible(false);
                }
            }
        }
    }
    

    #endregion

    /// <summary>
    /// 英雄分析信息列表
    /// </summary>
    public class ActorAnalysisData
    {

        /// <summary>
        /// The summary row that owns this group. It is used only as the lookup key exposed by
        /// ParentNodeItem.
        /// </summary>
        private WCGGGUIWndCommonActorAnalysisItem _m_wHeroAnalysisItem;
        /// <summary>
        /// Child rows that setVisible toggles together.
        /// </summary>
        private List<WCGGGUIWndCommonActorAnalysisItem> _m_ｗActorAnalysisChidItemList;

        public ActorAnalysisData(WCGGGUIWndCommonActorAnalysisItem _item)
        {
            _m_wHeroAnalysisItem = _item;
            _m_ｗActorAnalysisChidItemList = new List<WCGGGUIWndCommonActorAnalysisItem>();
        }

        public WCGGGUIWndCommonActorAnalysisItem ParentNodeItem
        {
            get
            {
                return _m_wHeroAnalysisItem;
            }
        }

        /// <summary>
        /// Only the children change; the parent row keeps its own visibility.
        /// </summary>
        public void setVisible(bool _isShow)
        {
            if (null == _m_ｗActorAnalysisChidItemList)
                return;

            if (_isShow)
            {
                for (int i = 0; i < _m_ｗActorAnalysisChidItemList.Count; ++i)
                {
                    _m_ｗActorAnalysisChidItemList[i].showWnd();
                }
            }
            else
            {
                for (int i = 0; i < _m_ｗActorAnalysisChidItemList.Count; ++i)
                {
                    _m_ｗActorAnalysisChidItemList[i].hideWnd();
                }
            }
            
        }

        /// <summary>
        /// Null items are ignored, so only real rows are toggled later.
        /// </summary>
        public void addItem(WCGGGUIWndCommonActorAnalysisItem _item)
        {
            if(null == _item || (null == _m_ｗActorAnalysisChidItemList))
            {
                return;
            }
            _m_ｗActorAnalysisChidItemList.Add(_item);
        }
    }
}
