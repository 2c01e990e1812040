/*
 * Places a grid of pooled tile views around a placement point and tints each tile by whether its
 * map cell can take the actor and lies in the own team's area. InitAreaTips returns the old tiles
 * to the cache and builds a new grid one cell wider on every side, parented under one root object.
 * changeAreaTips moves that root to the map position, looks up the center cell once, and has each
 * item test the cell at its own offset. The singleton is built in a static initializer whose
 * constructor reads the tile prefab from WCGGameCommonInfo, so that info must be ready before the
 * class is first used.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGBuildingAreaTipItem
{
    /// <summary>
    /// Grid offset from the center cell; _m_iDeltaY is added to the map z coordinate, not y.
    /// </summary>
    int _m_iDeltaX;
    int _m_iDeltaY;
	WCGBuildingAreaView _m_viViewItem;	
	public WCGBuildingAreaTipItem(int _deltaX,int _deltaY,WCGBuildingAreaView _item)
	{
        _m_iDeltaX = _deltaX;
        _m_iDeltaY = _deltaY;		
		_m_viViewItem = _item;		
	}

    /// <summary>
    /// Buildings are tested with Buildable, every other actor type with walkable, both at the
    /// center cell plus this tile's offset. For example, center (10, 5) with offset (-2, 1) tests
    /// cell (8, 6). A null point info marks the tile as neither walkable nor in area.
    /// </summary>
    public void refreshColor(int _weight, EWCGMoveType _movetype, bool _is_ground_building, bool _ignoreCollide, EWCGActorType _type, WCGPointInfo _pointInfo)
    {
        if(null == _m_viViewItem)
        {
            return;
        }

        bool _walkable = false;
        
        if(_pointInfo == null)
        {
            _walkable = false;
        }
        else
        {
            if(_type == EWCGActorType.BUILDING)
            {
                _walkable = _AWCGGStageBattle.instance.BattleMgr.Map.Buildable(_pointInfo.height, _pointInfo.Pos.x + _m_iDeltaX, _pointInfo.Pos.z + _m_iDeltaY, _movetype, _is_ground_building);
            }
            else
            {
                _walkable = _AWCGGStageBattle.instance.BattleMgr.Map.walkable(_pointInfo.Pos.x + _m_iDeltaX, _pointInfo.Pos.z + _m_iDeltaY, _pointInfo.height, _weight, _movetype, _ignoreCollide);
            }
        }
        //计算势力范围
        bool _inArea = false;
        // The area test uses the self team's group id, so enemy territory counts as outside.
        _inArea = _pointInfo == null ? false : _AWCGGStageBattle.instance.BattleMgr.Map.InGroupArea(_pointInfo.Pos.x + _m_iDeltaX, _pointInfo.Pos.z + _m_iDeltaY, 
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id);

        _m_viViewItem.changeViewColor(_walkable, _inArea, _movetype);
	}

    /// <summary>
    /// Hands the view back so the manager can return it to the cache; the item itself keeps its
    /// reference.
    /// </summary>
    public WCGBuildingAreaView discard()
    {
        return _m_viViewItem;
    }
}

public class WCGBuildingAreaTipMgr
{

    List<WCGBuildingAreaTipItem> _m_lBuildingAreaView = new List<WCGBuildingAreaTipItem>();
    private static WCGBuildingAreaTipMgr _g_instance = new WCGBuildingAreaTipMgr();

    WCGBuildingAreaTipGoCache _m_gcCache;
    /// <summary>
    /// Every tile is a child of this root, so moving the root moves the whole grid.
    /// DontDestroyOnLoad keeps it across scene loads.
    /// </summary>
    GameObject _m_sRootGo;

    //temp
    WCGBuildingAreaTipItem _m_tempTip;

    public WCGBuildingAreaTipMgr()
	{
        _m_gcCache = new WCGBuildingAreaTipGoCache();
        _m_gcCache.init(WCGGameCommonInfo.instance.obj.prefab_Go);

        _m_sRootGo = new GameObject();
        _m_sRootGo.name = "area_tip_root";
        GameObject.DontDestroyOnLoad(_m_sRootGo);

        _m_tempTip = null;
	}

	public static WCGBuildingAreaTipMgr instance
	{
		get
		{
			if(_g_instance == null)
			{
				_g_instance = new WCGBuildingAreaTipMgr();
			}
			return _g_instance;
		}
	}

    public void clearAllAreaTips()
    {
        for (int i = 0; i < _m_lBuildingAreaView.Count; i++)
        {
            _m_gcCache.pushBackCacheItem(_m_lBuildingAreaView[i].discard());
        }
        _m_lBuildingAreaView.Clear();
    }

	/// <summary>
	/// Offsets run from -(n/2)-1 upward. For width 3 and length 2 that gives x from -2 to 2 and z
	/// from -2 to 1, so 5×4 = 20 tiles. An even size is one cell longer on the negative side.
	/// </summary>
	public void InitAreaTips(int _length, int _width, WCGActorView _ActorView)
	{
        clearAllAreaTips();

        //这里注意在放置模式需要多生成一圈
        int _dis_x, _dis_z;

        for(int i = 0; i < _width + 2; ++i)
        {
            for(int _j = 0; _j < _length + 2; ++_j)
            {
                WCGBuildingAreaView _tip = _m_gcCache.popItem();
                if(null == _tip)
                {
                    // This break leaves only the inner loop, so the next row still tries to pop
                    // tiles and the grid can come out partial.
                    break;
                }

                _dis_x = -(_width / 2) + i - 1;
                _dis_z = -(_length / 2) + _j - 1;

                _tip.gameObject.SetActive(true);
                _tip.gameObject.transform.parent = _m_sRootGo.transform;
                _tip.gameObject.transform.localPosition = new Vector3(_dis_x, 0, _dis_z);

                WCGBuildingAreaTipItem _item = new WCGBuildingAreaTipItem(_dis_x, _dis_z, _tip);

                _m_lBuildingAreaView.Add(_item);
            }
        }
	}

    /// <summary>
    /// Does nothing until InitAreaTips has made tiles. _y sets the root's height.
    /// </summary>
    public void changeAreaTips(WCGActorRefObj _actorRef, DLMapPos _vec, float _y)
    {
        if(_m_lBuildingAreaView.Count == 0)
        {
            return;
        }

        _m_sRootGo.transform.position = _vec.ToVector3(_y);
        // One lookup serves all tiles, which add their offsets to this cell's position.
        WCGPointInfo _pointInfo = _AWCGGStageBattle.instance.BattleMgr.Map.GetPointInfo(_vec);

        for (int i = 0; i < _m_lBuildingAreaView.Count; ++i)
        {
            _m_tempTip = _m_lBuildingAreaView[i];
            if (_m_tempTip == null)
            {
                continue;
            }

            _m_tempTip.refreshColor(_actorRef.weight, _actorRef.move_type, _actorRef.is_ground_building,
                _actorRef.ignore_collide, _actorRef.actor_type, _pointInfo);
        }
    }
}
