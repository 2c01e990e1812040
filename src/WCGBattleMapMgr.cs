/*
 * Keeps the battle map's grid of cells, its areas and its logical path segments, and answers
 * placement, walking, building, sight and height queries against them. Init reads the terrain and
 * the map reference, builds one cell object per grid square and assigns each cell to every area
 * that contains it, then links path segments into chains per group. Actors call
 * EnterPoint/LeavePoint and EnterPointView/LeavePointView in pairs to mark the cells they cover
 * and see, and these cell updates drive the shared fog-of-view manager. Clear discards cells,
 * segments and areas and resets the fog and area-marker managers so Init can run again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Cells are stored in one flat array in column-major order: cell (x, z) lives at index x * height
/// + z, so on a map 4 wide and 3 high, cell (2, 1) is at 2 * 3 + 1 = 7. Every accessor below uses
/// that formula and first checks x against the width and z against the height.
/// </summary>
public class WCGBattleMapMgr : _IDLBasicMapData
{
    //寻路格子数据
    WCGPointInfo[] _m_arrPathPoint = null;
    //逻辑路径列表
    List<WCGSegmentInfo> _m_lPathList = new List<WCGSegmentInfo>();
    //区域列表
    List<WCGArea> _m_lAreaList = new List<WCGArea>();

    /// <summary>
    /// Scratch list reused by getRandomArea to gather candidate areas; it is cleared at the start
    /// of each call.
    /// </summary>
    List<WCGArea> _m_lTempList = new List<WCGArea>();

    /// <summary>
    /// Set in Init to the cell at half the width and half the height, using integer division.
    /// </summary>
    DLMapPos _m_vCenterPos = null;
    /// <summary>
    /// Battle manager given to Init; used for team sight checks and passed on to the cells when
    /// their see counts change.
    /// </summary>
    WCGBattleMgr _m_sBattleMgr = null;

    /// <summary>
    /// Grid size in cells, copied from the terrain in Init; the width bounds x and the height
    /// bounds z (the second index).
    /// </summary>
    int _m_iWidth;
    int _m_iHeight;

    public WCGBattleMapMgr( )
    {
    }

    public DLMapPos CenterPos
    {
        get
        {
            return _m_vCenterPos;
        }
    }

    public WCGBattleMgr BattleMgr
    {
        get
        {
            return _m_sBattleMgr;
        }
    }
	
    /// <summary>
    /// Order matters here: the field-of-view manager is set up before its texture is handed to the
    /// fog mesh, the point settings are refreshed before any cell is built, and areas exist before
    /// the cells so each new cell can join them. The deep-fog flag passed on is true unless either
    /// the stage or the caller forces no deep fog.
    /// </summary>
    public void Init( WCGBattleMgr _mgr, WCGSOTerrain _terrain, bool _isFogDisable, bool _isForceNoDeepFog )
    {
        _m_sBattleMgr = _mgr;
        _m_iWidth = _terrain.width;
        _m_iHeight = _terrain.height;

        WCGFieldOfViewMgr.instance.Init( _m_iWidth, _m_iHeight, _isFogDisable, !( _AWCGGStageBattle.instance.isForceNoDeepFog || _isForceNoDeepFog ) );

        //地图设置
        var _dataMap = _terrain.makeMapData();

        // Refreshed before the cell loop, since every cell constructed below is built after this
        // call.
        WCGPointInfo.G_RefreshSetting();

        //雾纹理设置
        WCGFogMeshMgr.instance.setFogTexture( WCGFieldOfViewMgr.instance.texture );

        // The fog mesh origin is the lower corner of the map reference, taking the smaller x and
        // the smaller z of its two corner points.
        WCGFogMeshMgr.instance.setMapInfo( _m_iWidth, _m_iHeight, System.Math.Min( _mgr.MapRef.pos_a.x, _mgr.MapRef.pos_b.x ),  System.Math.Min( _mgr.MapRef.pos_a.z, _mgr.MapRef.pos_b.z ) );

        //清理区域列表
        _clearArea();

        //区域列表初始化 和 区域列表绑定
        for ( var i = 0; i < _mgr.MapRef.areaList.Count; i++ )
        {

            // Areas are kept in the same order as the map reference's area list; toAreaInfoList
            // and fromInfoList depend on this order.
            _m_lAreaList.Add( new WCGArea( this, _mgr.MapRef.areaList[ i ] ) );
        }

        //初始化点数据列表
        _m_arrPathPoint = new WCGPointInfo[ _m_iWidth * _m_iHeight ];

        // Outer loop runs over x and inner over z, matching the x * height + z layout of the
        // array.
        for ( var i = 0; i < _m_iWidth; i++ )
        {
            for ( var j = 0; j < _m_iHeight; j++ )
            {

                var _info = new WCGPointInfo( i, j, _dataMap[ i, j ], _isFogDisable );
                _m_arrPathPoint[ i * _m_iHeight + j ] = _info;

                WCGArea _area = null;
                for ( var k = 0; k < _m_lAreaList.Count; k++ )
                {
                    _area = _m_lAreaList[ k ];
                    // Every area is tested, so a cell that lies in overlapping areas is added to
                    // each of them.
                    if ( _area.isPointInArea( _info.Pos ) )
                    {
                        _area.addPoint( _info );
                    }
                }
            }
        }

        _dataMap = null;

        // Group ownership is set only after every cell has been added, so each area already holds
        // its full cell set at this point.
        for ( var i = 0; i < _m_lAreaList.Count; i++ )
        {
            _m_lAreaList[ i ].setBelongGroup( _m_lAreaList[ i ].AreaObj.groupId );
        }


        // For a 65 by 40 map this gives (32, 20).
        _m_vCenterPos = new DLMapPos( _m_iWidth / 2, _m_iHeight / 2 );


        //初始化逻辑路径列表
		WCGPointObj _pointA = null;
		WCGPointObj _pointB = null;

        // One segment info is built per segment entry in the map reference; a missing start or end
        // point is logged and the segment is still added with a null point.
        for ( var i = 0; i < _mgr.MapRef.segmentList.Count; i++ )
        {
            var _segObj = _mgr.MapRef.segmentList[ i ];

            _pointA = _mgr.MapRef.getPoint( _segObj.point_id );
            if ( _pointA == null )
            {
                UnityEngine.Debug.LogError( "Can not find point: " + _segObj.point_id + " for map: " + _mgr.MapRef.mapId );
            }

            _pointB = _mgr.MapRef.getPoint( _segObj.next_point_id );
            if ( _pointB == null )
            {
                UnityEngine.Debug.LogError( "Can not find point: " + _segObj.next_point_id + " for map: " + _mgr.MapRef.mapId );
            }

            var _info = new WCGSegmentInfo( _segObj,
                                            _pointA,
                                            _pointB );
            _m_lPathList.Add( _info );
        }


        // Links each segment to the first segment, in list order, of the same group whose start
        // point is this segment's end point, which turns each group's segments into chains
        // followed one link at a time.
        for ( var i = 0; i < _m_lPathList.Count; i++ )
        {
            var _a = _m_lPathList[ i ];
            if ( _a == null )
            {
                continue;
            }

            for ( var j = 0; j < _m_lPathList.Count; j++ )
            {
                var _b = _m_lPathList[ j ];
                if ( _b == null || _a.segmentObj == null )
                {
                    continue;
                }

                if (    _a.segmentObj.next_point_id == _b.segmentObj.point_id &&
                        _a.segmentObj.groupId == _b.segmentObj.groupId )
                {

                    // Logs when a segment already has a next link, since each point may have only
                    // one successor per group.
                    if ( _a.nextSegment != null )
                    {
                        UnityEngine.Debug.LogError( "不能有分叉路口, 一个阵营一个点的下一个点唯一" );
                    }
                    _a.SetNextSegment( _b );

                    // Stops at the first match, so later candidates with the same start point are
                    // not linked.
                    break;
                }
            }
        }
    }

    //重置视野
    public void resetAllView( bool _isFogDisable, bool _isForceNoDeepFog )
    {
        // Does nothing before Init or after Clear, when the cell array is null. Otherwise resets
        // the fog texture and then calls each cell's full reset.
        if ( _m_arrPathPoint == null )
        {
            return;
        }

        WCGFieldOfViewMgr.instance.resetFogTexture( _isFogDisable, !( _AWCGGStageBattle.instance.isForceNoDeepFog || _isForceNoDeepFog ) );

        for ( var i = 0; i < _m_iWidth; i++ )
        {
            for ( var j = 0; j < _m_iHeight; j++ )
            {
                var _point = GetPointInfo( i, j );
                _point.reset( _isFogDisable );
            }
        }
    }
    /// <summary>
    /// Same walk over every cell as resetAllView, but each cell gets resetOnlyView instead of a
    /// full reset.
    /// </summary>
    public void resetOnlyView( bool _isFogDisable, bool _isForceNoDeepFog )
    {
        if ( _m_arrPathPoint == null )
        {
            return;
        }

        WCGFieldOfViewMgr.instance.resetFogTexture( _isFogDisable, !( _AWCGGStageBattle.instance.isForceNoDeepFog || _isForceNoDeepFog ) );


        for ( var i = 0; i < _m_iWidth; i++ )
        {
            for ( var j = 0; j < _m_iHeight; j++ )
            {
                var _point = GetPointInfo( i, j );
                _point.resetOnlyView( _isFogDisable );
            }
        }
    }

    /// <summary>
    /// Asks each area, in list order, to rebuild its own fog.
    /// </summary>
    public void reInitAreaFog()
    {
        for ( var i = 0; i < _m_lAreaList.Count; i++ )
        {
            _m_lAreaList[ i ].reInitAreaFog();
        }
    }
    
    /// <summary>
    /// Each area is discarded before the list is emptied, so no area is dropped without its discard
    /// call.
    /// </summary>
    protected void _clearArea()
    {
        for ( var i = 0; i < _m_lAreaList.Count; i++ )
        {
            _m_lAreaList[ i ].discard();
        }
        _m_lAreaList.Clear();
    }

    /// <summary>
    /// Cells are discarded one by one, then the array is dropped, then segments and areas are
    /// cleared, and finally the fog-of-view and both area-marker managers are reset.
    /// </summary>
    public void Clear()
    {
        if ( _m_arrPathPoint != null )
        {
            for ( var i = 0; i < _m_iWidth; i++ )
            {
                for ( var j = 0; j < _m_iHeight; j++ )
                {
                    var _info = _m_arrPathPoint[ i * _m_iHeight + j ];
                    if ( _info == null )
                    {
                        continue;
                    }
                    _info.discard();
                }
            }
        }
        _m_arrPathPoint = null;
        
        _m_lPathList.Clear();

        _clearArea();

        WCGFieldOfViewMgr.instance.Clear();

        WCGAreaAssistOpMgr.instance.discard();
        WCGAreaMeshMgr.instance.discard();
    }

    public WCGPointInfo GetPointInfo( DLMapPos _pos )
    {
        return GetPointInfo( _pos.x, _pos.z );
    }

    public WCGPointInfo GetPointInfo( DLAstarPos _pos )
    {
        return GetPointInfo( _pos.x, _pos.z );
    }

    /// <summary>
    /// Returns null for any coordinate outside the grid, so callers use a null result as an
    /// out-of-map test.
    /// </summary>
    public WCGPointInfo GetPointInfo( int _x, int _y )
    {
        if ( _x < 0 || _x >= _m_iWidth || _y < 0 || _y >= _m_iHeight )
        {
            return null;
        }
        return _m_arrPathPoint[ _x * _m_iHeight + _y ];
    }

    /// <summary>
    /// Searches outward from the centre in square rings of growing size, from ring 0 up to and
    /// including _searchDis, and returns true at the first position whose whole footprint lies in
    /// the group's area and whose cell is walkable for the actor. On success _pos holds that
    /// position; on failure it holds the last position tried. A centre outside the grid returns
    /// false at once.
    /// </summary>
    public bool CreateAble( DLMapPos _centerPos, int _groupId, WCGActorRefObj _actor, int _searchDis, out DLMapPos _pos )
    {
        _pos = new DLMapPos();

        int _centerX = _centerPos.x;
        int _centerY = _centerPos.z;

        var _info = GetPointInfo( _centerPos );
        if ( _info == null )
        {
            return false;
        }
        // Walkability of every candidate is judged against the centre cell's height, not the
        // candidate's.
        short _srcHeight = _info.height;
        for ( var i = 0; i <= _searchDis; i++ )
        {
            // For ring i, j runs from 0 to i and each step tests eight mirrored offsets, (±i, ±j)
            // then (±j, ±i). Ring 1 with j = 0 tests (cx+1, cy) twice, (cx-1, cy) twice, then (cx,
            // cy+1), (cx, cy-1) twice each; ring 0 tests the centre eight times. Changing the
            // order changes which free cell is picked.
            for ( var j = 0; j <= i; j++ )
            {
                _pos.set( _centerX + i, _centerY + j );
                

                //Left Up



                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     walkable( _pos.x, _pos.z, _srcHeight, _actor.weight, _actor.move_type, _actor.ignore_collide ) )
                {
                    return true;
                }

                _pos.set( _centerX + i, _centerY - j );

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     walkable( _pos.x, _pos.z, _srcHeight, _actor.weight, _actor.move_type, _actor.ignore_collide ) )
                {
                    return true;
                }


                _pos.set( _centerX - i, _centerY + j );
				

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     walkable( _pos.x, _pos.z, _srcHeight, _actor.weight, _actor.move_type, _actor.ignore_collide ) )
                {
                    return true;
                }


                _pos.set( _centerX - i, _centerY - j );


                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     walkable( _pos.x, _pos.z, _srcHeight, _actor.weight, _actor.move_type, _actor.ignore_collide ) )
                {
                    return true;
                }


                _pos.set( _centerX + j, _centerY + i );


                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     walkable( _pos.x, _pos.z, _srcHeight, _actor.weight, _actor.move_type, _actor.ignore_collide ) )
                {
                    return true;
                }


                _pos.set( _centerX + j, _centerY - i );


                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     walkable( _pos.x, _pos.z, _srcHeight, _actor.weight, _actor.move_type, _actor.ignore_collide ) )
                {
                    return true;
                }


                _pos.set( _centerX - j, _centerY + i );


                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     walkable( _pos.x, _pos.z, _srcHeight, _actor.weight, _actor.move_type, _actor.ignore_collide ) )
                {
                    return true;
                }


                _pos.set( _centerX - j, _centerY - i );


                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     walkable( _pos.x, _pos.z, _srcHeight, _actor.weight, _actor.move_type, _actor.ignore_collide ) )
                {
                    return true;
                }
            }
        }
        

        return false;
    }

    /// <summary>
    /// Same ring search as CreateAble, but each candidate must pass the building check with its
    /// margin instead of the walk check. The centre is not checked against the grid first;
    /// out-of-grid candidates are rejected by InGroupArea's bounds test.
    /// </summary>
    public bool BuildAble( DLMapPos _centerPos, int _groupId, WCGActorRefObj _actor, int _searchDis, out DLMapPos _pos )
    {
        _pos = new DLMapPos();

        int _centerX = _centerPos.x;
        int _centerY = _centerPos.z;

        for ( var i = 0; i <= _searchDis; i++ )
        {
            for ( var j = 0; j <= i; j++ )
            {
                _pos.set( _centerX + i, _centerY + j );
                //Left Up

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     Buildable( _pos, _actor ) )
                {
                    return true;
                }

                _pos.set( _centerX + i, _centerY - j );

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     Buildable( _pos, _actor ) )
                {
                    return true;
                }

                _pos.set( _centerX - i, _centerY + j );

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     Buildable( _pos, _actor ) )
                {
                    return true;
                }


                _pos.set( _centerX - i, _centerY - j );

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     Buildable( _pos, _actor ) )
                {
                    return true;
                }


                _pos.set( _centerX + j, _centerY + i );

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     Buildable( _pos, _actor ) )
                {
                    return true;
                }


                _pos.set( _centerX + j, _centerY - i );

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     Buildable( _pos, _actor ) )
                {
                    return true;
                }


                _pos.set( _centerX - j, _centerY + i );

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     Buildable( _pos, _actor ) )
                {
                    return true;
                }


                _pos.set( _centerX - j, _centerY - i );

                if ( InGroupArea( _pos, _groupId, _actor ) &&
                     Buildable( _pos, _actor ) )
                {
                    return true;
                }
            }
        }
        

        return false;
    }

    //进入该点
    public void EnterPoint( DLMapPos _centerPos, WCGActorLogic _actor )
    {
        // A null position is ignored and nothing is occupied.
        if ( object.ReferenceEquals( null, _centerPos ) )
        {
            return;
        }

        EnterPoint( _centerPos.x, _centerPos.z, _actor );
    }

    /// <summary>
    /// Marks the cells under the actor's footprint as occupied and sets the actor visible if any
    /// covered cell is currently seeable. The rectangle must be the same one LeavePoint computes,
    /// so every occupy is later matched by a leave.
    /// </summary>
    public void EnterPoint( int _x, int _z, WCGActorLogic _actor )
    {
        // The footprint starts half its size before the centre: width 3 at x = 10 starts at 9 and
        // covers 9, 10 and 11.
        var _startX = _x - _actor.ActorRef.width / 2;
        var _startY = _z - _actor.ActorRef.length / 2;

        // The start is clamped to 0 and the end is measured from the clamped start, so at x = 0 a
        // width of 3 covers cells 0 to 2; at the far edge the end is cut at the grid size instead.
        var _highX = Mathf.Max( 0, _startX );
        var _endX = Mathf.Min( _m_iWidth, _highX + _actor.ActorRef.width );

        var _highY = Mathf.Max( 0, _startY );
        var _endY = Mathf.Min( _m_iHeight, _highY + _actor.ActorRef.length );

        // A zero-width or zero-length actor covers no cells in the loop, so it is registered on
        // its single centre cell instead.
        if ( _actor.ActorRef.width > 0 && _actor.ActorRef.length > 0 )
        {
            var _isInSeeRange = false;
            WCGPointInfo _info = null;
            for ( var i = _highX; i < _endX; i++ )
            {
                for ( var j = _highY; j < _endY; j++ )
                {

                    _info = _m_arrPathPoint[ i * _m_iHeight + j ];

                    _info.occupy( _actor );

                    // Only the first seeable cell matters; after that the flag stays true, but
                    // occupy still runs on every remaining cell.
                    if ( !_isInSeeRange )
                    {
                        if ( _info.seeAble )
                        {
                            _isInSeeRange = true;
                        }
                    }

                }
            }

            if ( _actor != null )
            {
                _actor.setVisable( _isInSeeRange );

            }
        }
        else
        {
            // Outside the grid the zero-size actor is neither registered nor has its visibility
            // changed.
            var _point = GetPointInfo( _x, _z );
            if ( _point != null )
            {
                _point.setZeroSizeActor( _actor );
                _actor.setVisable( _point.seeAble );
            }
        }

        
        // The actor's own position view is refreshed only when the battle manager reports that its
        // team can see.
        if ( _m_sBattleMgr.judgeCanSee( _actor.BelongTeam ) )
        {
            _actor.PosMechine.refreshPosView();
        }
    }

    /// <summary>
    /// The view range is stored in hundredths of a cell: 250 gives 2 cells, and anything under 100
    /// gives 0, so the call returns without marking any cell.
    /// </summary>
    public void EnterPointView( int _x, int _z, WCGActorLogic _actor )
    {
        var _viewRange = _actor.ActorRef.view_range / 100;

        if ( _viewRange <= 0 )
        {
            return;
        }
        // The centre cell gets a see count first, then the range around it is expanded in adding
        // mode (the true argument).
        enterSeePoint( _x, _z );

        WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.ExpandFieldOfView( this, _x, _z, _viewRange, _actor.ActorRef.move_type, true );
    }

    /// <summary>
    /// Same as the overload above but with the range already in cells and the move type given
    /// directly.
    /// </summary>
    public void EnterPointView( int _x, int _z, int _viewRange, EWCGMoveType _moveType )
    {
        if ( _viewRange <= 0 )
        {
            return;
        }
        enterSeePoint( _x, _z );

        WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.ExpandFieldOfView( this, _x, _z, _viewRange, _moveType, true );
    }

    //离开该点
    public void LeavePoint( DLMapPos _centerPos, WCGActorLogic _actor )
    {
        // A null position is ignored and nothing is left.
        if ( object.ReferenceEquals( null, _centerPos ) )
        {
            return;
        }

        LeavePoint( _centerPos.x, _centerPos.z, _actor );
    }

    /// <summary>
    /// Walks the same clamped rectangle as EnterPoint and calls leave on each cell. For a zero-size
    /// actor the rectangle is empty, so the single-cell registration from EnterPoint is not undone
    /// here.
    /// </summary>
    public void LeavePoint( int _x, int _z, WCGActorLogic _actor )
    {

        var _startX = _x - _actor.ActorRef.width / 2;
        var _startY = _z - _actor.ActorRef.length / 2;

        var _highX = Mathf.Max( 0, _startX );
        var _endX = Mathf.Min( _m_iWidth, _highX + _actor.ActorRef.width );

        var _highY = Mathf.Max( 0, _startY );
        var _endY = Mathf.Min( _m_iHeight, _highY + _actor.ActorRef.length );


        for ( var i = _highX; i < _endX; i++ )
        {
            for ( var j = _highY; j < _endY; j++ )
            {
                _m_arrPathPoint[ i * _m_iHeight + j ].leave( _actor );
            }
        }

        // Like EnterPoint, the position view is refreshed only for a team the battle manager can
        // see.
        if ( !_m_sBattleMgr.judgeCanSee( _actor.BelongTeam ) )
        {
            return;
        }

        _actor.PosMechine.refreshPosView();
    }

    /// <summary>
    /// Reverse of EnterPointView: the range must come from the same view_range so the removals
    /// match the earlier additions cell for cell.
    /// </summary>
    public void LeavePointView( int _x, int _z, WCGActorLogic _actor )
    {
        var _viewRange = _actor.ActorRef.view_range / 100;

        if ( _viewRange <= 0 )
        {
            return;
        }
        outSeePoint( _x, _z );

        // The false argument makes the expansion remove see counts instead of adding them.
        WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.ExpandFieldOfView( this, _x, _z, _viewRange, _actor.ActorRef.move_type, false );
    }

    public void LeavePointView( int _x, int _z, int _viewRange, EWCGMoveType _moveType )
    {
        if ( _viewRange <= 0 )
        {
            return;
        }
        outSeePoint( _x, _z );

        WCGSingleton<WCGBattleMapExpandFieldDealer>.instance.ExpandFieldOfView( this, _x, _z, _viewRange, _moveType, false );
    }

    /// <summary>
    /// Adds one see count to the cell; points outside the grid are ignored, so range expansions may
    /// call this beyond the map edge.
    /// </summary>
    public void enterSeePoint( int _x, int _y, bool _isInTask = false )
    {



        var _point = GetPointInfo( _x, _y );

        if ( null == _point )
        {
            return;
        }
        
        _point.addSeeCount( _m_sBattleMgr, _isInTask );
    }
    
    /// <summary>
    /// Removes one see count added by enterSeePoint; it has the same silent skip for points outside
    /// the grid.
    /// </summary>
    public void outSeePoint( int _x, int _y, bool _isInTask = false )
    {



        var _point = GetPointInfo( _x, _y );
        if ( null == _point )
        {
            return;
        }
        _point.rmvSeeCount( _m_sBattleMgr, _isInTask );
    }

    /// <summary>
    /// Half-sight counterpart of enterSeePoint; paired with outHalfSeePoint in the same way.
    /// </summary>
    public void enterHalfSeePoint( int _x, int _y, bool _isInTask = false )
    {



        var _point = GetPointInfo( _x, _y );

        if ( null == _point )
        {
            return;
        }

        _point.addHalfSeeCount( _m_sBattleMgr, _isInTask );
    }

    public void outHalfSeePoint( int _x, int _y, bool _isInTask = false )
    {



        var _point = GetPointInfo( _x, _y );
        if ( null == _point )
        {
            return;
        }
        _point.rmvHalfSeeCount( _m_sBattleMgr, _isInTask );
    }

    /// <summary>
    /// Out-of-grid coordinates are never walkable; inside the grid the decision is left to the
    /// cell.
    /// </summary>
    public bool pointWalkable( int _x, int _y, short _srcHeight, int _weight, EWCGMoveType _moveType, bool _ignoreCollide )
    {
        if ( _x < 0 || _y < 0 || _x >= _m_iWidth || _y >= _m_iHeight )
        {
            return false;
        }
        return _m_arrPathPoint[ _x * _m_iHeight + _y ].walkable( _srcHeight, _weight, _moveType, _ignoreCollide );
    }

    /// <summary>
    /// Single-cell build test with the source height given by the caller; out-of-grid cells are not
    /// buildable.
    /// </summary>
    public bool Buildable( short _srcHeight, DLMapPos _point, EWCGMoveType _moveType, bool _is_ground_building )
    {

        if ( _point.x < 0 || _point.z < 0 || _point.x >= _m_iWidth || _point.z >= _m_iHeight )
        {
            return false;
        }
        return _m_arrPathPoint[ _point.x * _m_iHeight + _point.z ].buildAble( _srcHeight, _moveType, _is_ground_building );
    }
    public bool Buildable( short _srcHeight, int _x, int _z, EWCGMoveType _moveType, bool _is_ground_building )
    {
        if ( _x < 0 || _z < 0 || _x >= _m_iWidth || _z >= _m_iHeight )
        {
            return false;
        }
        return _m_arrPathPoint[ _x * _m_iHeight + _z ].buildAble( _srcHeight, _moveType, _is_ground_building );
    }

    public bool Buildable( DLMapPos _point, WCGActorRefObj _actor )
    {
        return Buildable( _point.x, _point.z, _actor );
    }
    /// <summary>
    /// Tests the footprint plus a ring of margin cells against the centre cell's height. With width
    /// 3 at x = 10 the start is 9 and x runs from 8 to 11 inclusive. Any tested cell on the
    /// outermost row or column of the map, or beyond it, fails the whole placement.
    /// </summary>
    public bool Buildable( int _x, int _y, WCGActorRefObj _actor )
    {
        var _startX = _x - _actor.width / 2;
        var _startY = _y - _actor.length / 2;

        var _point = GetPointInfo( _x, _y );

        if ( _point == null )
        {
            return false;
        }

        // The centre's height is used for every tested cell, so a slope inside the footprint can
        // fail the test.
        var _srcHeight = getPointHeight( _x, _y );

        var _lowX = _startX - 1;
        var _highX = _lowX + _actor.width + 1;
        var _lowY = _startY - 1;
        var _highY = _lowY + _actor.length + 1;

        for ( var i = _lowX; i <= _highX; i++ )
        {
            for ( var j = _lowY; j <= _highY; j++ )
            {
                // Cells at index 0 and at width - 1 or height - 1 are treated like cells off the
                // map, so a building never touches the map border.
                if ( i < 1 || i >= _m_iWidth - 1 || j < 1 || j >= _m_iHeight - 1 )
                {
                    return false;
                }
                else if ( !_m_arrPathPoint[ i * _m_iHeight + j ].buildAble( _srcHeight, _actor.move_type, _actor.is_ground_building ) )
                {
                    return false;
                }
            }
        }
        return true;
    }

    public bool Buildable( DLMapPos _point, WCGActorRefObj _actor, int _groupId )
    {
        return Buildable( _point.x, _point.z, _actor, _groupId );
    }

    /// <summary>
    /// Same footprint-and-margin test as the overload above, but every tested cell must also belong
    /// to an area that enables the group.
    /// </summary>
    public bool Buildable( int _x, int _y, WCGActorRefObj _actor, int _groupId )
    {
        var _startX = _x - _actor.width / 2;
        var _startY = _y - _actor.length / 2;

        var _point = GetPointInfo( _x, _y );

        if ( _point == null )
        {
            return false;
        }

        WCGPointInfo _tmpPoint;

        var _srcHeight = getPointHeight( _x, _y );

        var _lowX = _startX - 1;
        var _highX = _lowX + _actor.width + 1;
        var _lowY = _startY - 1;
        var _highY = _lowY + _actor.length + 1;

        for ( var i = _lowX; i <= _highX; i++ )
        {
            for ( var j = _lowY; j <= _highY; j++ )
            {
                if ( i < 1 || i >= _m_iWidth - 1 || j < 1 || j >= _m_iHeight - 1 )
                {
                    return false;
                }
                _tmpPoint = _m_arrPathPoint[ i * _m_iHeight + j ];
                // The buildable check comes first; the area check runs only for cells that can be
                // built on.
                if ( !_tmpPoint.buildAble( _srcHeight, _actor.move_type, _actor.is_ground_building ) )
                {
                    return false;
                }
                else if ( !InGroupArea( _tmpPoint, _groupId ) )
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Checks that the actor's cells, from the start offset up to and including start + width and
    /// start + length, are in an area enabled for the group. With width 3 at x = 10 it checks x
    /// from 9 to 12. Only the start corner is bounds-checked here; other cells off the grid fail
    /// through the null-cell path.
    /// </summary>
    public bool InGroupArea( DLMapPos _point, int _groupId, WCGActorRefObj _actor )
    {
        var _startX = _point.x - _actor.width / 2;
        var _startY = _point.z - _actor.length / 2;

        if ( _startX < 0 || _startX >= _m_iWidth || _startY < 0 || _startY >= _m_iHeight )
        {
            return false;
        }

        var _lowX = _startX;
        var _highX = _lowX + _actor.width;
        var _lowY = _startY;
        var _highY = _lowY + _actor.length;

        for ( var i = _lowX; i <= _highX; i++ )
        {
            for ( var j = _lowY; j <= _highY; j++ )
            {
                if ( !InGroupArea( i, j, _groupId ) )
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Like InGroupArea for actors, but with the same one-cell margin as Buildable: width 3 at x =
    /// 10 checks x from 8 to 11.
    /// </summary>
    public bool BuildingInGroupArea( DLMapPos _point, int _groupId, WCGActorRefObj _actor )
    {
        var _startX = _point.x - _actor.width / 2;
        var _startY = _point.z - _actor.length / 2;

        if ( _startX < 0 || _startX >= _m_iWidth || _startY < 0 || _startY >= _m_iHeight )
        {
            return false;
        }

        var _lowX = _startX - 1;
        var _highX = _lowX + _actor.width + 1;
        var _lowY = _startY - 1;
        var _highY = _lowY + _actor.length + 1;

        for ( var i = _lowX; i <= _highX; i++ )
        {
            for ( var j = _lowY; j <= _highY; j++ )
            {
                if ( !InGroupArea( i, j, _groupId ) )
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// An out-of-grid coordinate yields a null cell and so returns false.
    /// </summary>
    public bool InGroupArea( int _x, int _y, int _groupId )
    {
        var _point = GetPointInfo( _x, _y );
        return InGroupArea( _point, _groupId );
    }

    /// <summary>
    /// True if any area the cell belongs to enables the group; a cell in no area is never in a
    /// group area.
    /// </summary>
    public bool InGroupArea( WCGPointInfo _point, int _groupId )
    {
        if ( null == _point )
        {
            return false;
        }

        for ( var i = 0; i < _point.belongAreaList.Count; i++ )
        {
            if ( _point.belongAreaList[ i ].judgeGroupEnable( _groupId ) )
            {
                return true;
            }
        }

        return false;
    }

    //测试用, 判断格子是否在可用区域内
    public bool AreaEnable( int _areaId, int _groupId )
    {
        // Area id 0 means no area restriction and always passes.
        if ( _areaId == 0 )
        {
            return true;
        }

        // Several areas may share an id; any one of them enabling the group is enough.
        for ( var i = 0; i < _m_lAreaList.Count; i++ )
        {
            if ( _m_lAreaList[ i ].AreaObj.area_id == _areaId && _m_lAreaList[ i ].judgeGroupEnable( _groupId ) )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Refreshes every assist marker using the battle manager's area check, then shows both the
    /// allowed and the blocked area meshes.
    /// </summary>
    public void showAreaMark()
    {
        WCGAreaAssistOpMgr.instance.refreshAllAssistObj( _m_sBattleMgr.CheckAreaEnable );
        WCGAreaMeshMgr.instance.showCanMesh();
        WCGAreaMeshMgr.instance.showCannotMesh();
    }

    public void showSkillViewAreaMark()
    {
        WCGAreaAssistOpMgr.instance.refreshSkillAllAssistObj( _m_sBattleMgr.CheckAreaEnable );
        WCGAreaMeshMgr.instance.showCanMesh();
        WCGAreaMeshMgr.instance.showCannotMesh();
    }

    public void hideAreaMark()
    {
        WCGAreaAssistOpMgr.instance.hideAll();
        WCGAreaMeshMgr.instance.hideCanMesh();
        WCGAreaMeshMgr.instance.hideCannotMesh();
    }

    /// <summary>
    /// Returns the cell's own list of areas, or null for a null position or one outside the grid.
    /// </summary>
    public List<WCGArea> GetArea( DLMapPos _centerPos )
    {
        if ( object.ReferenceEquals( null, _centerPos ) )
        {
            return null;
        }

        var _point = GetPointInfo( _centerPos );
        if ( _point == null )
        {
            return null;
        }


        // A cell can belong to several areas, so the list may hold more than one, or none.
        return _point.belongAreaList;
    }

    /// <summary>
    /// Returns the first area in list order with this id, or null.
    /// </summary>
    public WCGArea GetArea( int _areaId )
    {


        WCGArea _area = null;
        for ( var i = 0; i < _m_lAreaList.Count; i++ )
        {
            _area = _m_lAreaList[ i ];
            if ( _area.AreaObj.area_id == _areaId )
            {
                return _area;
            }
        }



        return null;
    }

    public WCGArea GetBelongArea( DLMapPos _centerPos, int _groupId )
    {
        if ( object.ReferenceEquals( null, _centerPos ) )
        {
            return null;
        }

        return GetBelongArea( _centerPos.x, _centerPos.z, _groupId );
    }

    /// <summary>
    /// Returns the first area covering the cell that enables the group, in the cell's list order;
    /// null if the cell is outside the grid or no such area exists.
    /// </summary>
    public WCGArea GetBelongArea( int _x, int _y, int _groupId )
    {


        var _point = GetPointInfo( _x, _y );
        if ( _point == null )
        {
            return null;
        }

        for ( var i = 0; i < _point.belongAreaList.Count; i++ )
        {
            if ( _point.belongAreaList[ i ].judgeGroupEnable( _groupId ) )
            {
                return _point.belongAreaList[ i ];
            }
        }

        return null;
    }

    //出生点开始寻找路径段, 只找离自己最近的出发点路径
    public WCGSegmentInfo SearchStart( int _groupId, DLMapPos _actorPos, EWCGMoveType _moveType, WCGSegmentInfo _curSegmentInfo, bool _isResearch )
    {



        // Picks, from the group's segments in enabled areas, the one whose start point is nearest
        // to the actor by squared distance and visible along a straight line for the move type.
        // When re-searching, segments that disallow it are skipped unless they are the current
        // segment. Returns null when nothing qualifies.
        WCGSegmentInfo _segment = null;
        var _tempMinSqrDis = long.MaxValue;

        WCGSegmentInfo _tempSegmentInfo = null;
        long _sqrDis = long.MaxValue;

        for ( var i = 0; i < _m_lPathList.Count; i++ )
        {
            _tempSegmentInfo = _m_lPathList[ i ];
            if ( _tempSegmentInfo == null )
            {
                continue;
            }

            if ( _tempSegmentInfo.segmentObj.groupId == _groupId )
            {
                

                // The current segment is compared by reference, so it stays a candidate even if it
                // disallows a re-search.
                if (_isResearch && !_tempSegmentInfo.segmentObj.is_research_enable && (object)_tempSegmentInfo != (object)_curSegmentInfo )
                {
                    continue;
                }

                if ( AreaEnable( _tempSegmentInfo.segmentObj.area_id, _groupId ) )
                {
                    // Segments whose start point cannot be seen from the actor are dropped before
                    // any distance is compared.
                    if (!LineViewable( _actorPos, _tempSegmentInfo.pointA.pos, _moveType ) )
                    {
                        continue;
                    }
                    {

                        _sqrDis = DLMapPos.SqrDistance( _actorPos, _tempSegmentInfo.pointA.pos );

                        //这里不用遇到后一个重复再换, 而是使用<让策划修改策略
                        if ( _sqrDis < _tempMinSqrDis )
                        {
                            // Strict less-than keeps the earlier segment in list order on a tie,
                            // so equal distances resolve by the order of the map reference's
                            // segment list.
                            _tempMinSqrDis = _sqrDis;
                            _segment = _tempSegmentInfo;
                        }
                    }
                }
            }
        }

        return _segment;
    }

    /// <summary>
    /// Returns 0 when no segment is found for the position, otherwise the chosen segment's
    /// put-actor guide id.
    /// </summary>
    public int getPutActorSegementGuideID( DLMapPos _pos, int _groupId, EWCGMoveType _moveType )
    {
        var _segment = _getSegment( _pos, _groupId, _moveType );
        if ( _segment == null || _segment.segmentObj == null )
        {
            return 0;
        }


        return _segment.segmentObj.put_actor_segment_guide_id;
    }


    /// <summary>
    /// Same lookup as above but returns the segment id, or 0 when none is found.
    /// </summary>
    public int getSegmentID( DLMapPos _pos, int _groupId, EWCGMoveType _moveType )
    {
        var _segment = _getSegment( _pos, _groupId, _moveType );
        if ( _segment == null || _segment.segmentObj == null )
        {
            return 0;
        }


        return _segment.segmentObj.segment_id;
    }

    /// <summary>
    /// Like SearchStart without the re-search filter, but the position itself must first lie in an
    /// area enabled for the group.
    /// </summary>
    private WCGSegmentInfo _getSegment( DLMapPos _pos, int _groupId, EWCGMoveType _moveType )
    {


        if ( !InGroupArea( _pos.x, _pos.z, _groupId ) )
        {
            return null;
        }

        WCGSegmentInfo _segment = null;
        var _tempMinSqrDis = long.MaxValue;

        WCGSegmentInfo _tempSegmentInfo = null;
        long _sqrDis = long.MaxValue;

        for ( var i = 0; i < _m_lPathList.Count; i++ )
        {
            _tempSegmentInfo = _m_lPathList[ i ];
            if ( _tempSegmentInfo == null )
            {
                continue;
            }

            if ( _tempSegmentInfo.segmentObj.groupId == _groupId && AreaEnable( _tempSegmentInfo.segmentObj.area_id, _groupId ) )
            {
                if (!LineViewable( _pos, _tempSegmentInfo.pointA.pos, _moveType ) )
                {
                    continue;
                }
                {

                    _sqrDis = DLMapPos.SqrDistance( _pos, _tempSegmentInfo.pointA.pos );

                    //这里不用遇到后一个重复再换, 而是使用<让策划修改策略
                    if ( _sqrDis < _tempMinSqrDis )
                    {
                        _tempMinSqrDis = _sqrDis;
                        _segment = _tempSegmentInfo;
                    }
                }
            }
        }


        return _segment;
    }

    /// <summary>
    /// Finds the group's segment that starts at the given point id; with the one-successor rule
    /// from Init there is at most one intended match, and the first in list order is returned.
    /// </summary>
    public WCGSegmentInfo GetSegment( int _groupId, int _pointId )
    {


        for ( var i = 0; i < _m_lPathList.Count; i++ )
        {
            var _tempSegmentInfo = _m_lPathList[ i ];
            if ( _tempSegmentInfo == null || _tempSegmentInfo.segmentObj == null )
            {
                continue;
            }

            if ( _tempSegmentInfo.segmentObj.groupId == _groupId && _tempSegmentInfo.segmentObj.point_id == _pointId )
            {
                return _tempSegmentInfo;
            }
        }



        return null;
    }

    /// <summary>
    /// Straight-line sight test between the two cells, delegated to the shared line check with this
    /// map as the grid.
    /// </summary>
    public bool LineViewable( DLMapPos _start, DLMapPos _end, EWCGMoveType _moveType )
    {
        return DLPathLineCheckCommonFun.lineVisable( _start.x, _start.z, _end.x, _end.z, this, _moveType );
    }

    /// <summary>
    /// Runs A* on this map from start to end, passing the actor's weight, move type and collision
    /// flag so the cell tests match the actor.
    /// </summary>
    public DLAStarRes FindPath( DLMapPos _start,
                                DLMapPos _end,
                                int _maxSearchDis,
                                WCGFloatValue _reachDis,
                                WCGActorLogic _actor )
    {



        var _path = DLAStar.findPath(   _start,
                                        _end,
                                        this,
                                        _maxSearchDis,
                                        _reachDis,
                                        _actor.weight,
                                        _actor.ActorRef.move_type,
                                        _actor.IgnoreCollide,
                                        2 );



        return _path;
    }

    public int mapWidth
    {
        get
        {
            return _m_iWidth;
        }
    }

    public int mapLength
    {
        get
        {
            return _m_iHeight;
        }
    }

    /// <summary>
    /// A null position or one outside the grid reads as height -2000, the same value getPointHeight
    /// uses for coordinates off the map.
    /// </summary>
    public short getPointHeight( DLMapPos _pos )
    {
        if ( object.ReferenceEquals( null, _pos ) )
        {
            return -2000;
        }
        return getPointHeight( _pos.x, _pos.z );
    }

    public short getPointHeight( int _x, int _y )
    {
        if ( _x < 0 || _y < 0 || _x >= _m_iWidth || _y >= _m_iHeight )
        {
            return -2000;
        }
        return _m_arrPathPoint[ _x * _m_iHeight + _y ].height;
    }

	
	/// <summary>
	/// Display height: 0 outside the grid, and 0 when the stored height is outside the enabled
	/// height range, otherwise the stored height.
	/// </summary>
	public short getShowPointHeight( DLMapPos _pos )
    {
        if ( object.ReferenceEquals( null, _pos ) )
        {
            return -2000;
        }
        return getShowPointHeight( _pos.x, _pos.z );
    }
	
    public short getShowPointHeight( int _x, int _y )
    {
       if ( _x < 0 || _y < 0 || _x >= _m_iWidth || _y >= _m_iHeight )
        {
            return 0;
        }

        var _ret = _m_arrPathPoint[ _x * _m_iHeight + _y ].height;
        
        if ( WCGPointInfo.g_REnableHeightRng.inRange( _ret ) )
        {
            return _ret;
        }
        else
        {
            return 0;
        }
    }
    
    /// <summary>
    /// Interpolates a ground height for the float position (_x, _z) near cell (_endX, _endZ) and
    /// scales it by 0.01. If the position is within 0.2 of the cell on x, only the z neighbour is
    /// blended; if within 0.2 on z, only the x neighbour; otherwise the diagonal neighbour. A
    /// neighbour past the grid edge reuses the start cell's height, and a start cell outside the
    /// grid gives 0.
    /// </summary>
    public float getPosHeight( float _x, float _z, int _endX, int _endZ )
    {
        if ( _endX < 0 || _endZ < 0 || _endX >= _m_iWidth || _endZ >= _m_iHeight )
        {
            return 0f;
        }
       
        var _startX = _endX;
        var _startZ = _endZ;

        var _startPoint = _m_arrPathPoint[ _endX * _m_iHeight + _endZ ];

        float _startHeight = _startPoint.height;

        float _secondHeight;

        if ( System.Math.Abs( _x - _startX ) < 0.2f )
        {
            if ( _z > _startZ )
            {
                _startZ++;
            }
            else if ( _z < _startZ )
            {
                _startZ--;
            }

            // A neighbour past the grid edge falls back to the start cell's height.
            _secondHeight = ( _startZ < 0 || _startZ >= _m_iHeight ) ? _startHeight : _m_arrPathPoint[ _startX * _m_iHeight + _startZ ].height;
            // Example: start height 200, neighbour 300, _z = _endZ + 0.5 gives (200 - (200 - 300)
            // * 0.5) * 0.01 = 2.5.
            return (_startHeight - ( _startHeight - _secondHeight ) * System.Math.Abs( _endZ - _z )) * 0.01f;
        }
        else if ( System.Math.Abs( _z - _startZ ) < 0.2f )
        {
            if ( _x > _startX )
            {
                _startX++;
            }
            else if ( _x < _startX )
            {
                _startX--;
            }

            _secondHeight = ( _startX < 0 || _startX >= _m_iWidth ) ? _startHeight : _m_arrPathPoint[ _startX * _m_iHeight + _startZ ].height;

            return (_startHeight - ( _startHeight - _secondHeight ) * System.Math.Abs( _endX - _x )) * 0.01f;
        }
        else
        {
            if ( _x > _startX )
            {
                _startX++;
            }
            else if ( _x < _startX )
            {
                _startX--;
            }

            if ( _z > _startZ )
            {
                _startZ++;
            }
            else if ( _z < _startZ )
            {
                _startZ--;
            }

            _secondHeight = ( _startX < 0 || _startZ < 0 || _startX >= _m_iWidth || _startZ >= _m_iHeight ) ? _startHeight : _m_arrPathPoint[ _startX * _m_iHeight + _startZ ].height;

            // Diagonal case: the blend weight is half the sum of the x and z offsets, so offsets
            // of 0.5 and 0.5 give a weight of 0.5; with heights 200 and 300 that again gives 2.5.
            return (_startHeight - ( _startHeight - _secondHeight ) * ( System.Math.Abs( _endX - _x ) + System.Math.Abs( _endZ - _z ) ) * 0.5f) * 0.01f;
        }
    }


    /// <summary>
    /// Cell test that takes no source height; out-of-grid cells fail.
    /// </summary>
    public bool pointEnable( int _x, int _y, int _weight, EWCGMoveType _moveType, bool _ignoreCollide )
    {
        if ( _x < 0 || _y < 0 || _x >= _m_iWidth || _y >= _m_iHeight )
        {
            return false;
        }
        return _m_arrPathPoint[ _x * _m_iHeight + _y ].pointEnable( _weight, _moveType, _ignoreCollide );
    }

    /// <summary>
    /// Same bounds rule as pointWalkable; inside the grid the cell decides using the source height,
    /// weight, move type and collision flag.
    /// </summary>
    public bool walkable( int _x, int _y, short _srcHeight, int _weight, EWCGMoveType _moveType, bool _ignoreCollide )
    {
        if ( _x < 0 || _y < 0 || _x >= _m_iWidth || _y >= _m_iHeight )
        {
            return false;
        }
        return _m_arrPathPoint[ _x * _m_iHeight + _y ].walkable( _srcHeight, _weight, _moveType, _ignoreCollide );
    }

    /// <summary>
    /// Sight blocking per cell for a viewer at the given height; out-of-grid cells are not
    /// viewable.
    /// </summary>
    public bool viewable( int _x, int _y, short _srcHeight, EWCGMoveType _moveType )
    {
        if ( _x < 0 || _y < 0 || _x >= _m_iWidth || _y >= _m_iHeight )
        {
            return false;
        }
        return _m_arrPathPoint[ _x * _m_iHeight + _y ].viewable( _srcHeight, _moveType );
    }

    /// <summary>
    /// Appends one entry per area in area-list order, so the resulting list lines up index for
    /// index with this map's areas.
    /// </summary>
    public void toAreaInfoList( List<ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Area> _list )
    {
        for ( var i = 0; i < _m_lAreaList.Count; i++ )
        {
            _list.Add( _m_lAreaList[ i ].toAreaInfo() );
        }
    }


    /// <summary>
    /// Applies entries by index onto the areas, so the list must come from toAreaInfoList on a map
    /// with the same area order; a list longer than the area list throws on the first extra index.
    /// </summary>
    public void fromInfoList( List<ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Area> _list )
    {
        for ( var i = 0; i < _list.Count; i++ )
        {
            _m_lAreaList[ i ].fromAreaInfo( _list[ i ] );
        }
    }

    /// <summary>
    /// Picks a uniformly random area owned by the team, or null when the team owns none.
    /// </summary>
    public WCGArea getRandomArea( WCGBattleTeam _team )
    {
        if ( null == _m_lAreaList )
        {
            return null;
        }


        {
            
            // The shared scratch list is refilled on each call, so it only holds this call's
            // candidates.
            _m_lTempList.Clear();

            WCGArea _item;
            for (var i = 0; i < _m_lAreaList.Count; i++)
            {
                _item = _m_lAreaList[i];
                if (null == _item)
                {
                    continue;
                }
                if (_item.battleTeam == _team)
                {
                    _m_lTempList.Add(_item);
                }
			}

            if ( _m_lTempList.Count == 0 )
            {
                return null;
            }

            // The integer overload of Random.Range excludes the upper bound, so the index is
            // always between 0 and Count - 1.
            return _m_lTempList[ UnityEngine.Random.Range( 0, _m_lTempList.Count ) ];

             
        }

        
    }
}
