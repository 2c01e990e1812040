/*
 * Sub-window showing which honors one battle group earned. refreshHonorShow walks the honor items
 * on the mono and turns each item's showGoList on or off, depending on whether the group info
 * holds that item's honor type. Once the window is initialised, a click on clickGo opens the honor
 * detail on the settlement opponent window.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// 角色牌信息
/// </summary>
public class WCGGGUIWndBattlePlayerHonor : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattlePlayerHonor>
{
    public WCGGGUIWndBattlePlayerHonor(WCGGGUIMonoBattlePlayerHonor _wnd)
        : base(_wnd)
    {

    }

    #region 标准gui函数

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

        ALUGUICommon.combineBtnClick(wnd.clickGo, _onGOClick);
    }

    #endregion

    /// <summary>
    /// 刷新显示
    /// </summary>
    public void refreshHonorShow(WCGBattleResultInfo.BattleGroupInfo _groupInfo)
    {
        if (wnd == null || _groupInfo == null)
        {
            return;
        }

        WCGGGUIMonoHonorShowItem honorItem;
        // Null entries are skipped, so a gap in the list leaves that slot as it was.
        for (int i = 0; i < wnd.honorShowList.Count; i++)
        {
            honorItem = wnd.honorShowList[i];
            if (honorItem == null)
            {
                continue;
            }

            ALUGUICommon.setGameObjEnable(honorItem.showGoList, _groupInfo.havaHonorWithType(honorItem.selttementHonorType));
        }
    }

    private void _onGOClick(GameObject _go)
    {
        WCGGGUIWndBattleSettlementOpponent.instance.showHonorDetail();
    }
}
