/*
 * A singleton grid window on the ADDITION layer that lists account user names. setAccountList
 * stores the list and sizes the grid to its count, using zero for a null list, and _refreshItemwnd
 * fills each item from its index. Callers register onSelectAccount and onAccountOp, and the item
 * windows fire them through triggerSelectAccount and triggerAccountOp, which do nothing when no
 * callback is set. The asset path, object name and resource core come from WCGPGUIMonoAcountGrid
 * and WCGPlatResCore.
 */
using System;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 帐号列表窗口。
/// </summary>
public class WCGPGUIWndAcountGrid : _AWCGPGUIBasicGridWnd<WCGPGUIMonoAcountGridItem, WCGPGUIMonoAcountGrid, WCGPGUIWndAcountGridItem>
{
    /// <summary>
    /// Read by _refreshItemwnd by item index; null until setAccountList is called.
    /// </summary>
    public List<WCGAccountInfo> _m_lAcountList;
    private Action<string> _m_dOnSelectAccount;
    private Action _m_dOnAccountOp;

    /// <summary>
    /// Instances come from the static instance below; both callbacks and the list start unset.
    /// </summary>
    protected WCGPGUIWndAcountGrid() : base(EALUIWndLayer.ADDITION)
    {
        this._m_dOnSelectAccount = null;
        this._m_dOnAccountOp = null;
        this._m_lAcountList = null;
    }

    /// <summary>
    /// Created eagerly when the type loads; the getter builds a new one only if this field has
    /// become null.
    /// </summary>
    private static WCGPGUIWndAcountGrid _g_instance = new WCGPGUIWndAcountGrid();
    public static WCGPGUIWndAcountGrid instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGPGUIWndAcountGrid();
            }
            return _g_instance;
        }
    }
    public Action<string> onSelectAccount
    {
        get { return this._m_dOnSelectAccount; }
        set { this._m_dOnSelectAccount = value; }
    }
    public Action onAccountOp
    {
        get { return this._m_dOnAccountOp; }
        set { this._m_dOnAccountOp = value; }
    }

    protected override string _monoAssetPath
    {
        get { return WCGPGUIMonoAcountGrid.assetPath; }
    }
    protected override string _monoObjName
    {
        get { return WCGPGUIMonoAcountGrid.objName; }
    }
    protected override ALResourceCore _resourceCore
    {
        get { return WCGPlatResCore.instance; }
    }

    protected override WCGPGUIWndAcountGridItem _createItemWnd(WCGPGUIMonoAcountGridItem _itemMono)
    {
        return new WCGPGUIWndAcountGridItem(_itemMono);
    }
    protected override void _onDiscard()
    {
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
    }
    protected override void _refreshItemwnd(WCGPGUIWndAcountGridItem _itemMono, int _itemIdx)
    {
		// Indices at or past the list count show "--"; for example, with 2 accounts in a 3-item
		// grid, index 2 gets "--".
		if(_itemIdx >= this._m_lAcountList.Count)
		{
			_itemMono.setAccount("--");
			return;
		}

        var _acount = this._m_lAcountList[_itemIdx].userName;
        _itemMono.setAccount(_acount);
    }
    /// <summary>
    /// 设置登陆过的账户列表。
    /// </summary>
    public void setAccountList(List<WCGAccountInfo> _acountList)
    {
		// Keeps the caller's list reference, and the grid's item count follows it: a null list
		// gives 0 items and 3 accounts give 3.
		this._m_lAcountList = _acountList;

        if (this._m_lAcountList == null)
        {
            this.setItemCount(0);
        }
        else
        {
            this.setItemCount(this._m_lAcountList.Count);
        }
    }
    /// <summary>
    /// Passes the chosen account name to onSelectAccount, if one is registered.
    /// </summary>
    public void triggerSelectAccount(string _account)
    {
        if (this._m_dOnSelectAccount == null)
        {
            return;
        }
        this._m_dOnSelectAccount(_account);
    }
    public void triggerAccountOp()
    {
        if (this._m_dOnAccountOp == null)
        {
            return;
        }
        this._m_dOnAccountOp();
    }
}
