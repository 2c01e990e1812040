/*
 * Shows one grid item per eligible team member's lineup and reuses item windows by position.
 * refreshTeamLineupInfo filters the incoming members through _isValid. It creates item windows
 * with addItemWnd only when the list is shorter than the filtered count, refreshes and shows each
 * item, and hides leftover items instead of removing them. _m_lItemList exists only between
 * _onWndInitDone and _onDiscard, so refresh calls must come after init and not after discard.
 * refreshByTeamMemberInfo updates in place any item whose stored member has the same UID.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIWndCommonLineupInfoGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonLineupInfoGridItem, WCGGGUIMonoCommonLineupInfoGrid, WCGGGUIWndCommonLineupInfoGridItem>
{
    public WCGGGUIWndCommonLineupInfoGrid(WCGGGUIMonoCommonLineupInfoGrid _containerMono)
        : base(_containerMono)
    {

    }

    #region interface
    #endregion

    #region system implement
    protected override WCGGGUIWndCommonLineupInfoGridItem _createItemWnd(WCGGGUIMonoCommonLineupInfoGridItem _itemMono)
    {
        return new WCGGGUIWndCommonLineupInfoGridItem(_itemMono);
    }
    protected override void _onDiscard()
    {
        _m_lItemList = null;
    }
    protected override void _onHideWnd()
    {

    }
    protected override void _onReset()
    {

    }
    protected override void _onShowWnd()
    {

    }
    protected override void _onWndInitDone()
    {
        _m_lItemList = new List<WCGGGUIWndCommonLineupInfoGridItem>();
    }
    #endregion

    public void refreshTeamLineupInfo(List<WCGTeamMemberInfo> _itemList)
    {
        if (_itemList == null)
            return;
        List<WCGTeamMemberInfo> _ShowList = new List<WCGTeamMemberInfo>();
        for (int i = 0; i < _itemList.Count; i++)
        {
            if (_isValid(_itemList[i]))
                _ShowList.Add(_itemList[i]);
        }

        WCGTeamMemberInfo info;
        WCGGGUIWndCommonLineupInfoGridItem item = null;
        for (int i = 0; i < _ShowList.Count; i++)
        {
            info = _ShowList[i];
            if (info == null)
                continue;
            // Index i counts positions in the filtered list, so with 3 shown members and 1
            // existing item, new item windows are created for i=1 and i=2.
            if (i >= _m_lItemList.Count)
            {
                item = addItemWnd();
                if (item == null)
                    continue;
                _m_lItemList.Add(item);
            }
            else
                item = _m_lItemList[i];

            item.showWnd();
            item.refreshLineupInfoItem(info);
        }

        // Items beyond the filtered count stay in the list but are hidden, so they can be reused
        // later; for example, 5 items and 3 shown members hide items 3 and 4.
        for (int i = _ShowList.Count; i < _m_lItemList.Count; i++)
        {
            _m_lItemList[i].hideWnd();
        }
    }

    //刷新指定的布阵信息
    public void refreshByTeamMemberInfo(WCGTeamMemberInfo _info)
    {
        WCGGGUIWndCommonLineupInfoGridItem item = null;
        for(int i = 0; i < _m_lItemList.Count; i++)
        {
            item = _m_lItemList[i];
            if (item == null)
                continue;
            // Matching is by UID, and the item then stores the passed _info object in place of its
            // previous member.
            if(item.teamMemberInfo.UID == _info.UID)
            {
                item.refreshLineupInfoItem(_info);
            }
        }
    }
    #region module function

    //判断是否合法
    private bool _isValid(WCGTeamMemberInfo _teamInfo)
    {
        // Rejects null members, the local player (by UID against WCGPlayerMgr's playerInfo), AI
        // members, members without lineup info, and lineups whose actor and hero lists are both
        // empty.
        if (_teamInfo == null || 
            _teamInfo.UID == WCGSingleton<WCGPlayerMgr>.instance.playerInfo.UID || 
            _teamInfo.IsAI || null == _teamInfo.LineUpInfo||
            (0 == _teamInfo.LineUpInfo.ActorList.Count && 0 == _teamInfo.LineUpInfo.HeroList.Count))
        {
            return false;
        }
        return true;
    }

    #endregion

    //-------------------------------------------------------
    List<WCGGGUIWndCommonLineupInfoGridItem> _m_lItemList = null;
    //-------------------------------------------------------
}
