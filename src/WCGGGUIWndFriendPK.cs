/*
 * Holds two windows. The first is a singleton friend PK window on the ADDITION layer, loaded from
 * its view type's asset path and object name, whose only bound button is a cancel button with an
 * empty handler. The second is a prefab sub-window for a platform invite button. It loads from an
 * asset path and object name given at construction under a parent transform, and on click reports
 * the platform type it was built with through a callback.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 好友PK窗口
/// </summary>
public class WCGGGUIWndFriendPK : _AWCGGGUIBasicWnd<WCGGGUIMonoFriendPK> {

    /// <summary>
    /// The instance is created when the class loads, and the getter builds a new one only if the
    /// field is null.
    /// </summary>
    private static WCGGGUIWndFriendPK _g_instance = new WCGGGUIWndFriendPK();

    /// <summary>
    /// The protected constructor fixes the window to the ADDITION layer and leaves instance as the
    /// way to reach it.
    /// </summary>
    protected WCGGGUIWndFriendPK() : base( EALUIWndLayer.ADDITION )  {}

    public static WCGGGUIWndFriendPK instance {
        get{
            if( _g_instance == null ) {
                _g_instance = new WCGGGUIWndFriendPK();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath {
        get { return WCGGGUIMonoFriendPK.assetPath; }
    }

    protected override string _monoObjName {
        get { return WCGGGUIMonoFriendPK.objName;}
    }

    protected override ALResourceCore _resourceCore {
        get { return WCGGameResCore.instance;}
    }

	/// <summary>
	/// 当显示窗口时调用的回调
	/// </summary>
	protected override void _onShowWnd()
	{
	}

	protected override void _onHideWnd()
	{
	}
    
	/// <summary>
	/// 当重置窗口时调用的回调
	/// </summary>
	protected override void _onReset()
	{
	}

	/// <summary>
	/// 当销毁窗口时调用的回调
	/// </summary>
	protected override void _onDiscard()
	{
	}

	/// <summary>
	/// 当窗口初始化完毕时调用的回调
	/// </summary>
	protected override void _onWndInitDone() {
        if( null == wnd ) {
            return;
        }
        // The cancel button is bound to a handler whose body is empty, so clicking it has no
        // effect in this class.
        ALUGUICommon.combineBtnClick( wnd.btnCancel , _onClickCancelButton );
    }

    /* private method ---------------------------------------------*/

    private void _onClickCancelButton( GameObject _go ) {
    }
}

/// <summary>
/// 好友平台_邀请按钮窗口
/// </summary>
public class WCGGGUIWndFriendPlatformInviteBtn : _ATALBasicLoadPrefabSubUIWnd<WCGGGUIMonoFriendPlatformInviteBtn> {

    /// <summary>
    /// Receives the platform type stored at construction; it is set to null in the constructor and
    /// again on discard.
    /// </summary>
    public System.Action<EWCGAppLoginPlatformType> onClickPlatformInviteButton;

    private string _m_sAssetPath;
    private string _m_sObjName;
    private EWCGAppLoginPlatformType _m_ePlatformType;

    /// <summary>
    /// The asset path and object name are copied out of _assetPathInfo here, so it must be
    /// non-null, and later changes to it are not seen.
    /// </summary>
    public WCGGGUIWndFriendPlatformInviteBtn(WCGCommonAssetPathInfo _assetPathInfo, Transform _parent, EWCGAppLoginPlatformType _platformType) : base(_parent) {
        _m_sAssetPath = _assetPathInfo.assetPath;
        _m_sObjName = _assetPathInfo.wndObjName;
        _m_ePlatformType = _platformType;
        onClickPlatformInviteButton = null;
    }

    public EWCGAppLoginPlatformType platformType {
        get { return _m_ePlatformType; }
    }

    protected override string _monoAssetPath {
        get { return _m_sAssetPath; }
    }

    protected override string _monoObjName {
        get { return _m_sObjName; }
    }

    protected override ALResourceCore _resourceCore {
        get { return WCGGameResCore.instance; }
    }

    protected override Texture _defaultReplaceTexture {
        // The texture used in place of missing ones comes from the shared common info object.
        get { return WCGGameCommonInfo.instance.obj.defaultTexture; }
    }

    protected override _AALUITextureCacheMgr _textureCacheMgr {
        get { return WCGGGUITextureCacheMgr.instance; }
    }

	/// <summary>
	/// 当显示窗口时调用的回调
	/// </summary>
	protected override void _onShowWnd()
	{
	}

	protected override void _onHideWnd()
	{
	}
    
	/// <summary>
	/// 当重置窗口时调用的回调
	/// </summary>
	protected override void _onReset()
    {
    }

	/// <summary>
	/// 当销毁窗口时调用的回调
	/// </summary>
	protected override void _onDiscard()
    {
        onClickPlatformInviteButton = null;
    }

	/// <summary>
	/// 当窗口初始化完毕时调用的回调
	/// </summary>
	protected override void _onWndInitDone() {
        if (null == wnd)
        {
            return;
        }
        ALUGUICommon.combineBtnClick( wnd.btnInvite , _onClickInviteButton );
    }

	/* private method ---------------------------------------------*/

    private void _onClickInviteButton( GameObject _go ) {
        // Nothing happens when no callback is set; otherwise the stored platform type is passed,
        // not anything read from the button.
        if( onClickPlatformInviteButton != null ) {
            onClickPlatformInviteButton( _m_ePlatformType );
        }
    }
}
