/*
 * Shows actor body art in UI windows, and loads the body-art and skin-property prefabs those
 * windows use. The manager adds itself to the mono task loop. Once Init is called, it receives
 * window activation and deactivation events from the custom actor body singleton. Each activated
 * mono gets one WCGGGUICustomActorBodyWnd wrapper, kept in a list until deactivation removes and
 * discards it. Each wrapper looks up its actor by id and builds a body sub-prefab under the mono's
 * parent transform. The two load-info classes start an asset load in _loadOp; the callback
 * instantiates the prefab, wraps it, parents it, leaves it hidden and marks loading done, so
 * owners show it later.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

public class WCGGGUICustomActorBodyWndMgr : _IALBaseMonoTask
{
	/// <summary>
	/// Guards Init so the two event handlers are registered with the singleton only once.
	/// </summary>
	private bool _m_bInited = false;
	/// <summary>
	/// Holds one wrapper per activated mono, matched by reference equality on wnd, in activation
	/// order.
	/// </summary>
	private List<WCGGGUIWndCustomActorBody> _m_lWndList = null;

	public WCGGGUICustomActorBodyWndMgr()
	{
		_m_lWndList = new List<WCGGGUIWndCustomActorBody>();
		// The manager queues itself as soon as it is constructed, before Init runs.
		ALMonoTaskMgr.instance.addMonoTask( this );
	}

	/// <summary>
	/// Must run before any window events can reach this manager; repeated calls return at once.
	/// </summary>
	public void Init()
	{
		if( _m_bInited == true )
		{
			return;
		}
		WCGSingleton<WCGCustomActorBodyMgr>.instance.SetWndActivatedEvent( DealWndActivated );
		WCGSingleton<WCGCustomActorBodyMgr>.instance.SetWndInactivatedEvent( DealWndInactivated );
		
		_m_bInited = true;
	}

	/// <summary>
	/// A mono that already has a wrapper is ignored, so a repeated activation never builds a second
	/// body or list entry. A new wrapper is shown with showActorbody passed as the callback to
	/// showWnd, and is then appended to the list.
	/// </summary>
	public void DealWndActivated( WCGGGUIMonoCustomActorBody _wnd )
	{
		if( null == _wnd )
		{
			return;
		}

		WCGGGUIWndCustomActorBody _itemWnd = _findItemWnd ( _wnd );
		if( _itemWnd != null )
		{
			return;
		}

		_itemWnd = new WCGGGUIWndCustomActorBody( _wnd );
		_itemWnd.showWnd( _itemWnd.showActorbody );
		
		_m_lWndList.Add( _itemWnd );
	}

	/// <summary>
	/// Takes the wrapper out of the list before discarding it. A mono with no wrapper, or a second
	/// deactivation of the same mono, does nothing.
	/// </summary>
	public void DealWndInactivated( WCGGGUIMonoCustomActorBody _wnd )
	{
		if( null == _wnd )
		{
			return;
		}

		WCGGGUIWndCustomActorBody _itemWnd = _removeItemWnd ( _wnd );
		if( _itemWnd == null )
		{
			return;
		}

		_itemWnd.discard();
	}

	/// <summary>
	/// Linear scan that returns the first wrapper whose mono is the given one, or null.
	/// </summary>
	protected WCGGGUIWndCustomActorBody _findItemWnd ( WCGGGUIMonoCustomActorBody _wndMono )
	{
		if( null == _wndMono )
		{
			return null;
		}
		
		for (int i = 0; i < _m_lWndList.Count; i++ )
		{
			if( _m_lWndList[i].wnd == _wndMono )
			{
				return _m_lWndList[ i ];
			}
		}
		
		return null;
	}

	/// <summary>
	/// Same scan as _findItemWnd, but removes the match by index. Returning right after RemoveAt
	/// means the loop never reads the shifted list.
	/// </summary>
	protected WCGGGUIWndCustomActorBody _removeItemWnd ( WCGGGUIMonoCustomActorBody _wndMono )
	{
		if( null == _wndMono )
		{
			return null;
		}
		
		WCGGGUIWndCustomActorBody _itemWnd = null;
		for (int i = 0; i < _m_lWndList.Count; i++ )
		{
			_itemWnd = _m_lWndList[i];
			if( _itemWnd.wnd == _wndMono )
			{
				_m_lWndList.RemoveAt( i );
				return _itemWnd;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Each run re-queues this task with 0.5f.
	/// </summary>
	public void deal()
	{
		_updateWnds();
		ALMonoTaskMgr.instance.addMonoTask( this, 0.5f );
	}

	private void _updateWnds()
	{

	}
}

/// <summary>
/// Per-window wrapper that owns at most one body sub-prefab, built for the mono's actorId.
/// </summary>
public class WCGGGUIWndCustomActorBody : _AWCCGGGUIBasicSubWnd< WCGGGUIMonoCustomActorBody >
{
	private WCGGGUIWndBodyActorSubPrefab _m_wBodyActorWnd = null;

	public WCGGGUIWndCustomActorBody( WCGGGUIMonoCustomActorBody _wnd ) 
		:base( _wnd )
	{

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
		if( _m_wBodyActorWnd != null )
		{
			_m_wBodyActorWnd.discard();
		}
		_m_wBodyActorWnd = null;
	}
	
	protected override void _onWndInitDone()
	{
		if( wnd == null )
		{
			return;
		}
	}

	/// <summary>
	/// Discards any previous body first, then looks the actor up by wnd.actorId; an unknown id
	/// returns without building anything. The new sub-prefab gets the actor's body_texture and the
	/// mono's parent transform and sorting order. showWnd is passed to load as its callback.
	/// </summary>
	public void showActorbody()
	{
		if( _m_wBodyActorWnd != null )
		{
			_m_wBodyActorWnd.discard();
		}
		
		WCGActorRefObj _actorRef = WCGSingleton< WCGRefCoreMgr >.instance.actorMap.getRef( wnd.actorId );
		if( _actorRef == null ) 
		{
			return;
		}
		
		_m_wBodyActorWnd = new WCGGGUIWndBodyActorSubPrefab( _actorRef.body_texture, wnd.actorBodyParent, wnd.actorId, wnd.actor_body_order_in_layer );
		_m_wBodyActorWnd.load( _m_wBodyActorWnd.showWnd );
	}
	
	/// <summary>
	/// Releases delayed textures, then the body sub-prefab through _onDiscard, then drops the mono
	/// and rect transform references.
	/// </summary>
	public override void discard()
	{
		discardAllDelayTexture();
		_onDiscard();
		_m_monoWnd = null;
		_m_rtRectTransform = null;
	}
}

/// <summary>
/// Loads one body-art prefab whose path comes from an actor's body_texture, a skin's body_texture
/// or a given path info. The result is exposed through wnd once loading is done.
/// </summary>
public class WCGGGUIBodyActorLoadInfo : _AALBasicLoadObj
{
    private WCGActorRefObj _m_arActorRef = null;
    private WCGSkinRefObj _m_skinRef = null;
    private WCGCommonAssetPathInfo _m_AssetInfo = null;
    private Transform _m_parent = null;
    private int _m_iparentOrderInlayer = 0;
    private WCGGGUIWndBodyActorItem _m_wnd = null;

    /// <summary>
    /// The actor and skin constructors read body_texture at once, so a null reference argument
    /// throws here.
    /// </summary>
    public WCGGGUIBodyActorLoadInfo(WCGActorRefObj _actorRef, Transform _parent, int _parentOrderInLayer)
    {
        _m_arActorRef = _actorRef;
        _m_skinRef = null;
        _m_AssetInfo = _actorRef.body_texture;
        _m_parent = _parent;
        _m_iparentOrderInlayer = _parentOrderInLayer;
        _m_wnd = null;
    }

    public WCGGGUIBodyActorLoadInfo(WCGSkinRefObj _skinRef, Transform _parent, int _parentOrderInLayer)
    {
        _m_arActorRef = null;
        _m_skinRef = _skinRef;
        _m_AssetInfo = _skinRef.body_texture;
        _m_parent = _parent;
        _m_iparentOrderInlayer = _parentOrderInLayer;
        _m_wnd = null;
    }

    public WCGGGUIBodyActorLoadInfo( WCGCommonAssetPathInfo _pathInfo, Transform _parent, int _parentOrderInLayer )
    {
        _m_arActorRef = null;
        _m_skinRef = null;
        _m_AssetInfo = _pathInfo;
        _m_parent = _parent;
        _m_iparentOrderInlayer = _parentOrderInLayer;
        _m_wnd = null;
    }

    public WCGActorRefObj actorRef
    {
        get
        {
            return _m_arActorRef;
        }
    }

    public WCGSkinRefObj skinRef
    {
        get
        {
            return _m_skinRef;
        }
    }

    public WCGCommonAssetPathInfo assetInfo
    {
        get
        {
            return _m_AssetInfo;
        }
    }

    /// <summary>
    /// Null until the load callback succeeds; stays null on any failure.
    /// </summary>
    public WCGGGUIWndBodyActorItem wnd
    {
        get
        {
            return _m_wnd;
        }
    }

    protected override void _loadOp()
    {
        // Starts the asset load. _loadUIDelegate receives the result and must end in _setLoadDone.
        WCGGameResCore.instance.loadAsset( _m_AssetInfo.assetPath, _loadUIDelegate, null );
    }

    /// <summary>
    /// Each failure path calls _setLoadDone with wnd still null, so anyone waiting on the load is
    /// released either way; the first two failures also log the asset path or object name.
    /// </summary>
    protected void _loadUIDelegate( bool _isSuc, ALAssetBundleObj _assetObj)
	{
		if( _isSuc == false )
		{
			Debug.LogError(  "Load GUI Assset: " + _m_AssetInfo.assetPath + " res file load fail!" );
            _setLoadDone();
			return;
		}
		
		GameObject _o = _assetObj.load( _m_AssetInfo.wndObjName ) as GameObject;
		if( _o == null )
		{
			Debug.LogError( "load res: " +  _m_AssetInfo.wndObjName + " error!" );
			_setLoadDone();
			return;
		}
		
		// 生成场景里的图片对象
		GameObject _createdGo = (GameObject)MonoBehaviour.Instantiate( _o );
		
		if( _createdGo == null )
		{
			_setLoadDone();
			return;
		}
		
		WCGGGUIMonoBodyActorItem _wMono = _createdGo.GetComponent<WCGGGUIMonoBodyActorItem>();
		if( _wMono == null )
		{
			_setLoadDone();
			return;
		}

        _m_wnd = new WCGGGUIWndBodyActorItem(_wMono);
        // Resets local position and scale after parenting, so the prefab sits at the parent's
        // origin at its own scale.
        _m_wnd.go.transform.SetParent( _m_parent );
        _m_wnd.go.transform.localPosition = Vector3.zero;
        _m_wnd.go.transform.localScale = Vector3.one;

        // Shifts each renderer's sortingOrder by the parent's order in layer, which keeps their
        // relative order. For example, parent order 100 and a renderer at 3 gives 103. Null
        // entries are skipped.
        if( _m_wnd.wnd != null )
        {
            if ( _m_wnd.wnd.srSpriteRendererList != null )
	        {
	            SpriteRenderer _render = null;
                for ( int j = 0 ; j < _m_wnd.wnd.srSpriteRendererList.Count; j ++ )
                {
                    _render = _m_wnd.wnd.srSpriteRendererList[ j ];
                    if( _render == null )
                    {
                        continue;
                    }
                    // 原有排序基础上往后移动
                    _render.sortingOrder = _m_iparentOrderInlayer + _render.sortingOrder;  
                }
	        }

            if (_m_wnd.wnd.particleSysRendererList != null)
            {
                Renderer _render = null;
                for (int j = 0; j < _m_wnd.wnd.particleSysRendererList.Count; j++)
                {
                    _render = _m_wnd.wnd.particleSysRendererList[j];
                    if (_render == null)
                    {
                        continue;
                    }
                    // 原有排序基础上往后移动
                    _render.sortingOrder = _m_iparentOrderInlayer + _render.sortingOrder;
                }
            }
        }

        // Left hidden; the owner decides when to show it.
        _m_wnd.hideWnd();

        _setLoadDone();
	}

    protected override void _discard()
	{
        if (_m_wnd != null)
        {
            _m_wnd.discard();
        }

        _m_wnd = null;

        _m_arActorRef = null;
        _m_skinRef = null;
        _m_AssetInfo = null;
        _m_parent = null;
	}
}

/// <summary>
/// Loads the skin property prefab under a given parent and pushes the stored skin property data to
/// it on request.
/// </summary>
public class WCGGGUICardSkinAddProperInfo : _AALBasicLoadObj
{
    private WCGSkinPropertyTransInfo _m_dSkinPropertyTransInfo = null;
    private WCGCommonAssetPathInfo _m_AssetInfo = null;
    private Transform _m_parent = null;
    private WCGGGUIWndCardSkinAddProperItem _m_wnd = null;

    /// <summary>
    /// Unlike the body loader, this one receives the asset path directly rather than reading it
    /// from the data object.
    /// </summary>
    public WCGGGUICardSkinAddProperInfo(WCGSkinPropertyTransInfo _skinPropertyTransInfo, Transform _parent, WCGCommonAssetPathInfo _assetInfo)
    {
        _m_dSkinPropertyTransInfo = _skinPropertyTransInfo;
        _m_AssetInfo = _assetInfo;
        _m_parent = _parent;
        _m_wnd = null;
    }

    public WCGSkinPropertyTransInfo SkinPropertyTransInfo
    {
        get
        {
            return _m_dSkinPropertyTransInfo;
        }
    }

    public WCGCommonAssetPathInfo assetInfo
    {
        get
        {
            return _m_AssetInfo;
        }
    }

    public WCGGGUIWndCardSkinAddProperItem wnd
    {
        get
        {
            return _m_wnd;
        }
    }

    protected override void _loadOp()
    {
        WCGGameResCore.instance.loadAsset(_m_AssetInfo.assetPath, _loadUIDelegate, null);
    }

    /// <summary>
    /// Reapplies the stored data; does nothing until the window has loaded.
    /// </summary>
    public void refreshData()
    {
        if (_m_wnd != null)
        {
            _m_wnd.setData( _m_dSkinPropertyTransInfo );
        }
    }

    /// <summary>
    /// Null input is ignored and the old data is kept. Otherwise the data is stored even before the
    /// window exists. The load callback does not apply it, so refreshData must be called after
    /// loading for it to show.
    /// </summary>
    public void refreshData( WCGSkinPropertyTransInfo _skinPropertyTransInfo )
    {
        if (_skinPropertyTransInfo == null)
        {
            return;
        }

        _m_dSkinPropertyTransInfo = _skinPropertyTransInfo;

        if (_m_wnd != null)
        {
            _m_wnd.setData(_m_dSkinPropertyTransInfo);
        }
    }

    public void hideWnd()
    {
        if (_m_wnd != null)
        {
            _m_wnd.hideWnd();
        }
    }

    /// <summary>
    /// As with the body art, every early return marks loading done, with `wnd` left null.
    /// </summary>
    protected void _loadUIDelegate(bool _isSuc, ALAssetBundleObj _assetObj)
    {
        if (_isSuc == false)
        {
            Debug.LogError("Load GUI Assset: " + _m_AssetInfo.assetPath + " res file load fail!");
            this._setLoadDone();
            return;
        }

        GameObject _o = _assetObj.load(_m_AssetInfo.wndObjName) as GameObject;
        if (_o == null)
        {
            Debug.LogError("load res: " + _m_AssetInfo.wndObjName + " error!");
            this._setLoadDone();
            return;
        }

        // 生成场景里的图片对象
        GameObject _createdGo = (GameObject)MonoBehaviour.Instantiate(_o);

        if (_createdGo == null)
        {
            this._setLoadDone();
            return;
        }

        WCGGGUIMonoCardSkinAddProperItem _wMono = _createdGo.GetComponent<WCGGGUIMonoCardSkinAddProperItem>();
        if (_wMono == null)
        {
            this._setLoadDone();
            return;
        }

        // Same parenting and position and scale reset as the body loader, without any sorting
        // order changes.
        _m_wnd = new WCGGGUIWndCardSkinAddProperItem(_wMono);
        _m_wnd.go.transform.SetParent(_m_parent);
        _m_wnd.go.transform.localPosition = Vector3.zero;
        _m_wnd.go.transform.localScale = Vector3.one;

        _m_wnd.hideWnd();

        this._setLoadDone();
    }

    /// <summary>
    /// Discards the loaded window and drops all references.
    /// </summary>
    protected override void _discard()
    {
        if (_m_wnd != null)
        {
            _m_wnd.discard();
        }

        _m_wnd = null;

        _m_dSkinPropertyTransInfo = null;
        _m_AssetInfo = null;
        _m_parent = null;
    }
}
