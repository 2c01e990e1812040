/*
 * Container for the honor-detail popup: it creates one honor item wrapper per grid cell and fills
 * cell i from entry i of the honor reference list held by WCGRefCoreMgr. At init it sets the cell
 * count to that list's size, binds the background and close buttons to hide the popup, and starts
 * hidden, so the popup appears only when its owner shows it.
 */
#region Assets -- Custom lib functions.
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
#endregion // Assets -- Custom lib functions.

public class WCGGGUIWndBattleSettlementHonorDetailGrid : _AWCGGGUIBasicGridSubWnd<WCGGGUIMonoBattleSettlementHonorDetail, WCGGGUIMonoBattleSettlementHonorDetailGrid, WCGGGUIWndBattleSettlementHonorDetail>
{
    public WCGGGUIWndBattleSettlementHonorDetailGrid(WCGGGUIMonoBattleSettlementHonorDetailGrid _containerMono) : base(_containerMono)
    {
    }

    protected override WCGGGUIWndBattleSettlementHonorDetail _createItemWnd(WCGGGUIMonoBattleSettlementHonorDetail _itemMono)
    {
        WCGGGUIWndBattleSettlementHonorDetail wnd = new WCGGGUIWndBattleSettlementHonorDetail(_itemMono);

        return wnd;
    }

    protected override void _refreshItemwnd(WCGGGUIWndBattleSettlementHonorDetail _itemWnd, int _itemIdx)
    {
        // An index at or past the list size passes null, which setRef ignores, so such a cell
        // keeps whatever it showed before.
        if (_itemIdx >= WCGSingleton<WCGRefCoreMgr>.instance.battleHonorInfoMap.refList.Count)
        {
            _itemWnd.setRef(null);
            return;
        }
        _itemWnd.setRef(WCGSingleton<WCGRefCoreMgr>.instance.battleHonorInfoMap.refList[_itemIdx]);
    }

    // [AL] Interface implemention -- _ATWCGGUIBasicWnd
    //---------------------------------------------------------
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
        if (null==wnd) { return; }
        // Clicking either the background or the close button hides the popup.
        ALUGUICommon.combineBtnClick( wnd.BGBtn, this._onCloseBtnClick );
        ALUGUICommon.combineBtnClick( wnd.closeBtn, this._onCloseBtnClick );
        // The count is read once here; this class does not update it if the list changes later.
        setItemCount(WCGSingleton<WCGRefCoreMgr>.instance.battleHonorInfoMap.refList.Count);
        hideWnd();
    }

    // [AL] Button Function
    //---------------------------------------------------------
    private void _onCloseBtnClick( GameObject _go )
    {
        hideWnd();
    }
}
