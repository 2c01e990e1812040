/*
 * Sets up a grid window on the NORMAL layer whose base class creates and refreshes the items. This
 * class supplies the asset path, object name and resource core, builds each item wrapper, and
 * labels each item with its index. Every lifecycle hook is empty.
 */
using GarvaFen;
using UnityEngine;

public class WCGPGUIWndTestGrid : _AWCGPGUIBasicGridWnd<WCGPGUIMonoTestGridItem, WCGPGUIMonoTestGrid, WCGPGUIWndTestGridItem>
{
    #region 单例相关
    private static WCGPGUIWndTestGrid _g_instance = new WCGPGUIWndTestGrid();
    public static WCGPGUIWndTestGrid instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGPGUIWndTestGrid();
            }
            return _g_instance;
        }
    }
    #endregion

    //============================================
    protected WCGPGUIWndTestGrid() :
        base(EALUIWndLayer.NORMAL)
    {
    }

    protected override string _monoAssetPath
    {
        get { return WCGPGUIMonoTestGrid.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGPGUIMonoTestGrid.objName; }
    }
    
	protected override ALResourceCore _resourceCore
	{
		get { return WCGPlatResCore.instance; }
	}

    
    /// <summary>
    /// Each item mono the base supplies gets its own new wrapper here.
    /// </summary>
    protected override WCGPGUIWndTestGridItem _createItemWnd(WCGPGUIMonoTestGridItem _itemMono)
    {
        return new WCGPGUIWndTestGridItem(_itemMono);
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

    /// <summary>
    /// Despite its name, _itemMono is the item window and not its mono; the index becomes its text,
    /// e.g. index 4 shows "4".
    /// </summary>
    protected override void _refreshItemwnd(WCGPGUIWndTestGridItem _itemMono, int _itemIdx)
    {
        _itemMono.setTxt(_itemIdx);
    }

}
