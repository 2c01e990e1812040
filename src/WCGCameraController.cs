/*
 * Drives the orthographic camera's zoom and keeps ground-footprint data in step with it. Size
 * changes never touch the camera directly: the public setters either install a transition
 * controller or write into one shared static-value controller. frameCheck then reads the active
 * controller's size, pushes it to the camera and its child cameras, and reprojects three screen
 * corners onto the y = 0 ground plane. That footprint feeds fog tiling and offset values scaled by
 * the battle map's width and length, and the battle stage is told of the change while a battle
 * runs. setCamera applies projection, clipping, position, focus and field of view, and seeds the
 * reference size used for Proportion.
 */
using UnityEngine;
using GarvaFen;

public class WCGCameraController : GarvaFen.ALCameraController
{
    /// <summary>
    /// Reference size for inverseProportion: a size of 12 gives 6 / 12 = 0.5, while any size at or
    /// below 6 clamps to 1.
    /// </summary>
    private const int                                   DefOrthographicSize   = 6;
    /// <summary>
    /// Reference size for Proportion, taken from setCamera with the fraction dropped (7.8 becomes
    /// 7); it stays 0 until setCamera runs.
    /// </summary>
    private int                                         _m_iDefDungeonOrthographicSize;
    /// <summary>
    /// Size last pushed to the cameras; frameCheck compares against it to skip repeat work.
    /// </summary>
    private float                                       _m_fPreOrthogrphicSize;
    /// <summary>
    /// Active size source, null until something installs one; the transition setters read its
    /// current size and change speed, so one must be installed first.
    /// </summary>
    private _AALCameraOrthographicSizeController        _m_osOrthogrphicSizeController;
    /// <summary>
    /// Shared static controller that every direct size setter writes into; it is reused rather than
    /// recreated, so its stored size persists between calls.
    /// </summary>
    private ALCameraOrthographicSizeControllerStaticValue  _m_svOrthographicSizeDefaultStateObj;

    // hack 获取地图UV使用的数据
    float                                                  _m_fInverseProportion = 1;
    float                                                  _m_fProportion = 1;

    /// <summary>
    /// Ground-plane extent of the screen from onOrthographChange: x along the screen's bottom edge,
    /// y along its right edge, with half of each edge vector kept for the fog corner math.
    /// </summary>
    Vector2                                                _m_vScreenWordSize = Vector2.zero;
    Vector3                                                _m_vScreenXHalfForward = Vector2.zero;
    Vector3                                                _m_vScreenZHalfForward = Vector2.zero;
    /// <summary>
    /// Fog values derived from the footprint and the battle map dimensions by refreshFogInfo and
    /// refreshFogOffset.
    /// </summary>
    Vector2                                                _m_vTmpLeftDownScreenPos = Vector2.zero;
    Vector2                                                _m_vTmpTilingX = Vector2.zero;
    Vector2                                                _m_vTmpTilingZ = Vector2.zero;
    Vector2                                                _m_vPixelUnitZ = Vector2.one;
    Vector2                                                _m_vTmpUv = Vector2.zero;

    /// <summary>
    /// Protected, so outside code reaches the shared object through instance.
    /// </summary>
    protected WCGCameraController() : base()
    {
        _m_svOrthographicSizeDefaultStateObj = new ALCameraOrthographicSizeControllerStaticValue( 1 );
    }

    /// <summary>
    /// Returns the eagerly created static object, building a new one only if the field is null.
    /// </summary>
    public static WCGCameraController                   instance                   { get { if ( _g_instance == null ) _g_instance = new WCGCameraController();  return _g_instance; } }

    static WCGCameraController                 _g_instance = new WCGCameraController();

    public Vector3 cameraPostion
    {
        get
        {
            return controlCamera.transform.position;
        }
    }

    public Quaternion cameraRotation
    {
        get
        {
            return controlCamera.transform.rotation;
        }
    }

    // 相机的处理
    // 每帧检查
    public void frameCheck()
    {
        base.frameCheck();

        if ( _m_osOrthogrphicSizeController != null )
        {
            // A non-null result is a controller to hand over to, and it becomes the active one
            // before its size is read.
            _AALCameraOrthographicSizeController oldOs = _m_osOrthogrphicSizeController.checkUpdate();
            if ( oldOs != null )
            {   // 更换控制器
                _m_osOrthogrphicSizeController = oldOs;
            }
            // 设置缩放
            float size = _m_osOrthogrphicSizeController.orthographicSize;
            // Skips when the size is unchanged and the controller has already applied once; a
            // freshly installed controller therefore pushes its size at least once even if it
            // matches.
            if ( size == _m_fPreOrthogrphicSize && _m_osOrthogrphicSizeController.isInited == true )
                return;

            _m_osOrthogrphicSizeController.setInited();

            _setOrthographicSize( size );
            // Runs after the camera size changes because the ground projection depends on it, and
            // before _m_fPreOrthogrphicSize is updated, so the battle callback inside still sees
            // the previous size.
            onOrthographChange();

            _m_fPreOrthogrphicSize = size;
        }
    }


    public _AALCameraOrthographicSizeController OrthogrphicSizeController { get { return _m_osOrthogrphicSizeController; } }

    public float inverseProportion
    {
        get
        {
            return _m_fInverseProportion;
        }
    }
    public float Proportion
    {
        get
        {
            return _m_fProportion;
        }
    }

    public void setCameraOrthogrphicSizeController( _AALCameraOrthographicSizeController _controller )
    {
        _m_osOrthogrphicSizeController = _controller;
    }

    public void chgCameraOrthogrphicSizeTransMoveTo( float _delta, float _totalTime, float _accTime )
    {
        // Relative form of the transition: current size 10 and _delta -2 target 8, at priority 1
        // with the current change speed.
        setCameraOrthogrphicSizeTransMoveTo( 1, _m_osOrthogrphicSizeController.orthographicSize + _delta, _totalTime, _accTime );
    }

    public void setCameraOrthogrphicSizeTransMoveTo( int _priority, float _targetFieldOfView, float _totalTime, float _accTime )
    {
        setCameraOrthogrphicSizeController( 
            new ALCameraOrthographicSizeControllerTransMove( _priority, 
            _m_osOrthogrphicSizeController.orthographicSize, _targetFieldOfView, 
            _m_osOrthogrphicSizeController.orthographicSizeChgSpeed, 
            _totalTime, _accTime
            ) );
    }

    public void setCameraOrthogrphicSizeTimingTransMoveTo( int _priority, float _stayFieldOfView, 
                                                    float _totalTime, float _accTime, float _stayTime,
                                                    float _fallbackTotalTime, float _fallbackAccTime )
    {
        // The current size is passed twice, as the starting size and again after _stayTime,
        // alongside the stay target and both timing pairs.
        setCameraOrthogrphicSizeController(
            new ALCameraOrthographicSizeControllerTimingTransMove( _priority,
            _m_osOrthogrphicSizeController.orthographicSize, _stayFieldOfView,
            _m_osOrthogrphicSizeController.orthographicSizeChgSpeed,
            _totalTime, _accTime,
            _stayTime, _m_osOrthogrphicSizeController.orthographicSize,
            _fallbackTotalTime, _fallbackAccTime
            ) );
    }

    public void setCamera( WCGCameraSettingInfo _settingInfo )
    {
        if( _settingInfo == null )
        {
            return;
        }
        {
            if ( null != controlCamera )
            {
                controlCamera.orthographic = _settingInfo.isOrthographic;
                // A clipping value of 0 leaves the camera's existing plane untouched.
                if( _settingInfo.clippingNear != 0 )
                {
                    controlCamera.nearClipPlane = _settingInfo.clippingNear;
                }
                if( _settingInfo.clippingFar != 0 )
                {
                    controlCamera.farClipPlane = _settingInfo.clippingFar;
                }
                {
                    // GetComponentsInChildren also returns the camera on the same object, so
                    // controlCamera is set again here along with every child camera.
                    Camera [] childCameras = controlCamera.transform.GetComponentsInChildren<Camera>();
                    if( childCameras != null )
                    {
                        for( int i = 0; i < childCameras.Length; i++ )
                        {
                            childCameras[i].orthographic = _settingInfo.isOrthographic;
                            if( _settingInfo.clippingNear != 0 )
                            {
                                childCameras[i].nearClipPlane = _settingInfo.clippingNear;
                            }
                            if( _settingInfo.clippingFar != 0 )
                            {
                                childCameras[i].farClipPlane = _settingInfo.clippingFar;
                            }
                        }
                    }
                }
            }
        }
        
        // These controllers are installed even when controlCamera is null.
        setCameraPosController( new GarvaFen.ALCameraPosControllerStaticPos( _settingInfo.cameraPosition ) );
        setCameraFocusController( new GarvaFen.ALCameraFocusControllerStaticPos( _settingInfo.cameraFocusPosition ) );
        setCameraFieldOfViewController( new GarvaFen.ALCameraFieldOfViewControllerStaticValue( _settingInfo.cameraFieldOfView) );

        _m_iDefDungeonOrthographicSize = (int)_settingInfo.orthographicSize;

        // Only stores the size in the static controller; the cameras pick it up on the next
        // frameCheck.
        _setOrthogrphicSize( _settingInfo.orthographicSize );
    }

    // 改变缩放
    public void chgOrthographicSize( float _deltaSize )
    {
        if ( controlCamera == null )
            return;
        if( _m_osOrthogrphicSizeController == null )
            return;

        // Offsets the static controller's stored size, not the active controller's, with no
        // clamping: stored 6 and _deltaSize 1 give 7 even if a transition was showing another
        // size.
        _setOrthogrphicSize( _m_svOrthographicSizeDefaultStateObj.orthographicSize + _deltaSize );
    }

    public void setOrthographicSize( float _size, float _minSize, float _maxSize )
    {
        if ( controlCamera == null )
            return;
        if( _m_osOrthogrphicSizeController == null )
            return;

        _size = Mathf.Clamp( _size, _minSize, _maxSize );

        _setOrthogrphicSize( _size );
    }

    public void chgOrthographicSizeScale( float _scale, float _minSize, float _maxSize )
    {
        if ( controlCamera == null )
            return;
        if( _m_osOrthogrphicSizeController == null )
            return;

        // _scale is a relative change: size 10 with 0.2 gives 12, with -0.5 gives 5, then the
        // result is clamped into range.
        float size = _m_osOrthogrphicSizeController.orthographicSize * ( _scale + 1 );
        size = Mathf.Clamp( size, _minSize, _maxSize );

        _setOrthogrphicSize( size );
    }

    // 保存缩放
    protected void _setOrthogrphicSize( float _size )
    {
        // Switches back to the static controller, dropping any running transition, so a direct
        // size always replaces it.
        if ( _m_osOrthogrphicSizeController != _m_svOrthographicSizeDefaultStateObj )
        {
            setCameraOrthogrphicSizeController( _m_svOrthographicSizeDefaultStateObj );
        }

        _m_svOrthographicSizeDefaultStateObj.setSize( _size );
    }

    public void onOrthographChange()
    {
        // Projects the bottom-left, bottom-right and top-right screen corners onto the ground;
        // width and height come from mainCamera.fullCanvas.pixelRect of the WCGGame singleton, not
        // from controlCamera.
        Vector2 a    = Vector2.zero;
                a.Set( 0, 0 );
        Vector3 w1 = _getGroundPos( a );

        a.Set( WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.pixelRect.width , 0 );
        Vector3 w2 = _getGroundPos( a );

        a.Set( WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.pixelRect.width, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.pixelRect.height );
        Vector3 w3 = _getGroundPos( a );

        // Edge lengths on the ground: bottom edge for x, right edge for y.
        _m_vScreenWordSize.x   = ( w2 - w1 ).magnitude;
        _m_vScreenWordSize.y   = ( w3 - w2 ).magnitude;


        _m_vScreenXHalfForward = ( w2 - w1 ) * 0.5f;
        _m_vScreenZHalfForward = ( w3 - w2 ) * 0.5f;


        refreshFogInfo();
        refreshFogOffset();

        // The battle stage hears of the change only once its manager reports the battle started.
        if( _AWCGGStageBattle.instance != null && _AWCGGStageBattle.instance.BattleMgr != null && _AWCGGStageBattle.instance.BattleMgr.isBattleStart )
            _AWCGGStageBattle.instance.onCameraViewScaleChg( _m_fPreOrthogrphicSize );
    }

    public void refreshFogInfo()
    {
        if( _AWCGGStageBattle.instance == null || _AWCGGStageBattle.instance.BattleMgr == null || _AWCGGStageBattle.instance.BattleMgr.isBattleStart == false )
            return;
        // Fraction of the map each screen edge spans: a half vector with x 5 is a full 10 units,
        // which over a mapWidth of 100 gives 0.1; x parts divide by mapWidth, z parts by
        // mapLength.
        _m_vTmpTilingX.x  = _m_vScreenXHalfForward.x *2 / _AWCGGStageBattle.instance.BattleMgr.Map.mapWidth;
        _m_vTmpTilingX.y  = _m_vScreenXHalfForward.z *2 / _AWCGGStageBattle.instance.BattleMgr.Map.mapLength;
        _m_vTmpTilingZ.x  = _m_vScreenZHalfForward.x *2 / _AWCGGStageBattle.instance.BattleMgr.Map.mapWidth;
        _m_vTmpTilingZ.y  = _m_vScreenZHalfForward.z *2 / _AWCGGStageBattle.instance.BattleMgr.Map.mapLength;

        // For example a mapWidth of 200 gives 0.005.
        _m_vPixelUnitZ.x  = 1f / _AWCGGStageBattle.instance.BattleMgr.Map.mapWidth;          // 单个像素的UV
        _m_vPixelUnitZ.y  = 1f / _AWCGGStageBattle.instance.BattleMgr.Map.mapLength;         // 单个像素的UV
    }

    public void refreshFogOffset()
    {
        if( _AWCGGStageBattle.instance == null || _AWCGGStageBattle.instance.BattleMgr == null || _AWCGGStageBattle.instance.BattleMgr.isBattleStart == false )
            return;
        // Bottom-left ground corner, reached by stepping back half of each screen edge from the
        // focus point, which treats the focus as the screen center; focus x 50 with half edges 10
        // and 0 gives 40.
        _m_vTmpLeftDownScreenPos.x = curFocusPos.x - _m_vScreenXHalfForward.x - _m_vScreenZHalfForward.x;
        _m_vTmpLeftDownScreenPos.y = curFocusPos.z - _m_vScreenXHalfForward.z - _m_vScreenZHalfForward.z;

        // UV of that corner with the world origin as UV 0: 40 over a mapWidth of 100 gives 0.4.
        _m_vTmpUv.x                = _m_vTmpLeftDownScreenPos.x / _AWCGGStageBattle.instance.BattleMgr.Map.mapWidth;
        _m_vTmpUv.y                = _m_vTmpLeftDownScreenPos.y / _AWCGGStageBattle.instance.BattleMgr.Map.mapLength;
    }

    protected Vector3 _getGroundPos( Vector2 _uiPos )
    {
        // The ray's start point on the near plane is used; the direction is the camera forward,
        // which for an orthographic camera is parallel to every screen ray.
        Ray ray = controlCamera.ScreenPointToRay( _uiPos );

        Vector3 rayDirection = controlCamera.transform.forward.normalized;
        Vector3 w = ray.GetPoint( 0 );


        // Slides along the forward direction to y = 0: with w.y 10 and direction y -0.5 the factor
        // is -20, so the point moves 20 units forward and lands at height 0. A level camera has
        // direction y 0 and gives no finite point.
        Vector3 worldPos = w - ( w.y / rayDirection.y ) * rayDirection;

        return worldPos;
    }

    // 设置主相机的orthogrphicSize
    protected void _setOrthographicSize( float _orthographicSize )
    {
        if ( controlCamera == null )
            return;

        controlCamera.orthographicSize = _orthographicSize;

        {
            // Child cameras receive the same size; the array also holds controlCamera itself.
            Camera [] childCameras = controlCamera.transform.GetComponentsInChildren<Camera>();
            if( childCameras != null )
            {
                for( int i = 0; i < childCameras.Length; i++ )
                {
                    childCameras[i].orthographicSize = _orthographicSize;
                }
            }
        }

        // 保存
        _m_fInverseProportion = Mathf.Clamp01( DefOrthographicSize / _orthographicSize );
        // Proportion is the size relative to the setCamera reference: 12 over 8 gives 1.5; with
        // the reference still 0 the float division yields infinity or NaN instead of throwing.
        _m_fProportion = _orthographicSize / _m_iDefDungeonOrthographicSize;
    }
}
