/*
 * Fills a grid with one battle-analysis row per subWndItemInit call. Each row is filled from a
 * team result and coloured by whether that team is the player's own. The lifecycle overrides keep
 * no state of their own.
 */
#pragma warning disable 0169

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using GarvaFen;

/// <summary>
/// ALGUIWndSubContainer(GarvaFen) 的封装 
/// </summary>
public class WCGGGUIWndBattleDataAnalysisGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoCommonBattleAnalysisItem, WCGGGUIMonoBattleDataAnalysisGrid, WCGGGUIWndCommonBattleAnalysisitem>
{
    /// <summary>
    /// 构造函数
    /// </summary>
    public WCGGGUIWndBattleDataAnalysisGrid(WCGGGUIMonoBattleDataAnalysisGrid _containerMono) : base(_containerMono){}

	#region 属性接口

	#endregion

    #region 外部接口

    protected override WCGGGUIWndCommonBattleAnalysisitem _createItemWnd(WCGGGUIMonoCommonBattleAnalysisItem _itemMono)
    {
        return new WCGGGUIWndCommonBattleAnalysisitem(_itemMono);
    }

    protected override void _onShowWnd()
    {
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
    }

    /// <summary>
    /// Each call appends another row, so calling it twice for the same team gives two rows. A null
    /// result adds nothing.
    /// </summary>
    public void subWndItemInit(WCGTeamResult _teamResult,bool _isSelf)
    {
        if(null == _teamResult)
        {
            return;
        }
        var item = addItemWnd();
        item.setRefInfo(_teamResult);
        item.setColor(_isSelf);
    }

    #endregion
}
