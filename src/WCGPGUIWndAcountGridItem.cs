/*
 * Stores one account string and connects the row's two buttons once the window is built; both
 * click handlers read that stored string and then call triggerAccountOp on the grid.
 */
using GarvaFen;
using UnityEngine;

/// <summary>
/// One saved account of the account grid: picking it selects it, deleting it forgets it; either
/// closes the picker.
/// </summary>
public class WCGPGUIWndAcountGridItem : _AWCGPGUIBasicGridItemWnd<WCGPGUIMonoAcountGridItem>
{
    private string _m_sAccount;

    public WCGPGUIWndAcountGridItem(WCGPGUIMonoAcountGridItem _wnd) : base(_wnd)
    {
        _m_sAccount = null;
    }

    /// <summary>
    /// The string is stored even while wnd is null, so the handlers still see it; the label is
    /// written only once a window exists.
    /// </summary>
    public void setAccount(string _account)
    {
        _m_sAccount = _account;
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.txtAcount, _account);
    }

    protected override void _onShowWnd() { }
    protected override void _onHideWnd() { }
    protected override void _onReset() { }
    protected override void _onDiscard() { }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick(wnd.btnAcount, _onClickAcount);
        ALUGUICommon.combineBtnClick(wnd.btnDel, _onClickDel);
    }

    private void _onClickAcount(GameObject _go)
    {
        WCGPGUIWndAcountGrid.instance.triggerSelectAccount(_m_sAccount);
        WCGPGUIWndAcountGrid.instance.triggerAccountOp();
    }

    private void _onClickDel(GameObject _go)
    {
        // The deletion happens before triggerAccountOp, so whatever the grid does next runs with
        // the account already removed.
        WCGSingleton<LANRARIAAccountMgr>.instance.DeleteUser(_m_sAccount);
        WCGPGUIWndAcountGrid.instance.triggerAccountOp();
    }
}
