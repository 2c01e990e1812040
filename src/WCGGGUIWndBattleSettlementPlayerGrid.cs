// filename: WCGGGUIWndBattleSettlementPlayerGrid.cs
#pragma warning disable 0169
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using GarvaFen;

/// <summary>
/// ALGUIWndSubContainer(GarvaFen) 的封装 
/// </summary>
public class WCGGGUIWndBattleSettlementPlayerGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoPlayerData, WCGGGUIMonoBattleSettlementPlayerGrid, WCGGGUIWndPlayerData>
{
    /// <summary>
    /// Reusable rows in display order. The list only grows; surplus rows are hidden rather than
    /// removed.
    /// </summary>
    private List<WCGGGUIWndPlayerData> _m_lItemList;
    private WCGBattleResultInfo.BattleResultCampInfo _m_brcCampData;
    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndBattleSettlementPlayerGrid(WCGGGUIMonoBattleSettlementPlayerGrid _containerMono) : base(_containerMono){}

	#region 属性接口

	#endregion

    #region 外部接口

    protected override WCGGGUIWndPlayerData _createItemWnd(WCGGGUIMonoPlayerData _itemMono)
    {
        return new WCGGGUIWndPlayerData(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        // Each row is reset and then the list is emptied. The next setPlayerList therefore adds
        // fresh rows through addItemWnd.
        if(null != _m_lItemList)
        {
            WCGGGUIWndPlayerData tWnd = null;
            for(int i = 0; i < _m_lItemList.Count; ++i)
            {
                tWnd = _m_lItemList[i];
                if(null == tWnd)
                {
                    continue;
                }
                tWnd.resetWnd();
            }
            _m_lItemList.Clear();
        }
    }

    protected override void _onDiscard()
    {
        // Discards each row before dropping the list, which _onWndInitDone creates again only on a
        // new init.
        if (null != _m_lItemList)
        {
            WCGGGUIWndPlayerData tWnd = null;
            for (int i = 0; i < _m_lItemList.Count; ++i)
            {
                tWnd = _m_lItemList[i];
                if (null == tWnd)
                {
                    continue;
                }
                tWnd.discard();
            }
            _m_lItemList.Clear();
            _m_lItemList = null;
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        // The list exists only when wnd is present. setPlayerList and refreshInteractiveType use
        // it without a null check.
        _m_lItemList = new List<WCGGGUIWndPlayerData>();
    }

    /// <summary>
    /// Shows the camp score and fills one row per non-null group, reusing existing rows before
    /// adding new ones. Any leftover rows are then hidden. For example, with 5 rows and 3 groups,
    /// rows 0 to 2 are filled and shown and rows 3 and 4 are hidden.
    /// </summary>
    public void setPlayerList(WCGBattleResultInfo.BattleResultCampInfo _campData, EWCGRoomType _roomType, EWCGBattleSettlementInteractive _type)
    {
        if(null == _campData)
        {
            return;
        }

        ALUGUICommon.setLabelTxt(this.wnd.ScoreText, _campData.score);

        List<WCGBattleResultInfo.BattleGroupInfo> battleGroupInfoList = _campData.battleTeamList;

        WCGGGUIWndPlayerData tempGroupWnd = null;
        WCGBattleResultInfo.BattleGroupInfo tempGroupData = null;
        int i = 0;
        int count = 0;
        for (i = 0; i < battleGroupInfoList.Count; ++i)
        {
            tempGroupData = battleGroupInfoList[i];
            if (null == tempGroupData)
            {
                continue;
            }
            // Rows are only created when the list runs short. A null group takes no row, so
            // later groups use the next row in order.
            if (count >= _m_lItemList.Count)
            {
                tempGroupWnd = this.addItemWnd();
                if(null == tempGroupWnd)
                {
                    // A failed add skips this group without advancing count, so the next group
                    // tries again at the same index.
                    continue;
                }
                _m_lItemList.Add(tempGroupWnd);
            }
            else
            {
                tempGroupWnd = _m_lItemList[count];
            }

            // The row is shown before filling, since an earlier call may have hidden it as
            // surplus.
            tempGroupWnd.showWnd();
            tempGroupWnd.setItem(tempGroupData, _roomType, _type);
            ++count;
        }


        for(i = count; i < _m_lItemList.Count;++i)
        {
            _m_lItemList[i].hideWnd();
        }
    }

    /// <summary>
    /// Only visible rows are updated. Hidden rows keep their old state until setPlayerList reuses
    /// them and passes the type again.
    /// </summary>
    public void refreshInteractiveType(EWCGBattleSettlementInteractive _type)
    {
        WCGGGUIWndPlayerData tempWnd = null;
        for(int i = 0;i < _m_lItemList.Count; ++i)
        {
            tempWnd = _m_lItemList[i];
            if((null == tempWnd) || (false == tempWnd.isShow))
            {
                continue;
            }
            tempWnd.refreshInteractiveType(_type);
        }
        
    }

    #endregion
}
