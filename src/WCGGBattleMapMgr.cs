/*
 * Holds per-cell and per-region battle map state, plus linked path segments. WCGArea turns an area
 * record into a closed polygon and deploy positions, links itself both ways with its WCGPointInfo
 * cells through addPoint, and derives a visibility flag from its owning team. That flag reaches
 * the cells through the map manager's enterSeePoint and outSeePoint. WCGPointInfo keeps a cell's
 * height, its occupant slots and see/half-see counts, and pushes visibility to WCGFieldOfViewMgr
 * and to the occupants' views, either at once or through the battle manager's refresh queue.
 * WCGSegmentInfo stores one directed segment between two points with its squared length and a link
 * to the next segment.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//------------------------------------------------------------------------------
public class WCGArea
{
    /// <summary>
    /// Used for the battle manager and the see-point calls; the null check in the constructor only
    /// gates the deploy lookups, which themselves go through the global stage battle's map
    /// reference.
    /// </summary>
    protected WCGBattleMapMgr _m_sMapMgr = null;
    /// <summary>
    /// Stays 0 until initBelongGroup or setBelongGroup runs, and discard sets it back to 0.
    /// </summary>
    protected int _m_iBelongGroup = 0;
    private WCGAreaObj areaObj = null;
    /// <summary>
    /// Filled by addPoint, which also records this area in each point's own belong list.
    /// </summary>
    protected List<WCGPointInfo> _m_lAreaPointList = null;
    protected WCGBattleTeam _m_btBattleTeam = null;
    protected List<DLMapPos> _m_lDeployMainBranchs = new List<DLMapPos>();
    protected List<DLMapPos> _m_lDeployBranchs = new List<DLMapPos>();
    /// <summary>
    /// A closed ring: a copy of point_list with the first point appended when the last one differs.
    /// With three points A, B, C it becomes A, B, C, A (count 4), so the polygon test applies. With
    /// fewer than three source points it stays empty.
    /// </summary>
    protected List<DLMapPos> _m_lAreaPolygonPoints = null;

    /// <summary>
    /// Target and current visibility of this area's owner. setBelongGroup updates only the target;
    /// recheckAreaSeeState moves current to target and runs _enterArea or _outArea on the change.
    /// </summary>
    protected bool _m_bTarAreaCanSee = false;
    protected bool _m_bCurAreaCanSee = false;

    public WCGArea(WCGBattleMapMgr _mgr, WCGAreaObj _areaObj)
    {
        this._m_sMapMgr = _mgr;
        this.areaObj = _areaObj;

        this._m_lAreaPointList = new List<WCGPointInfo>();

        this._m_lAreaPolygonPoints = new List<DLMapPos>();
        // Fewer than three points cannot form a polygon, so the list stays empty and isPointInArea
        // falls back to the pos_a/pos_b rectangle.
        if (_areaObj.point_list.Count >= 3)
        {
            this._m_lAreaPolygonPoints.AddRange(_areaObj.point_list);
            DLMapPos last_pos = this._m_lAreaPolygonPoints[this._m_lAreaPolygonPoints.Count - 1];

            // Closes the ring only when the data does not already repeat the first point, so an
            // already closed list gains no duplicate.
            if(!DLMapPos.isEqual(this._m_lAreaPolygonPoints[0], last_pos))
            {
                this._m_lAreaPolygonPoints.Add(this._m_lAreaPolygonPoints[0]);
            }
        }

        if (this._m_sMapMgr != null)
        {
            WCGPointObj wcgPointRef = null;
            // Point ids that getPoint cannot resolve are skipped, so the deploy lists can be
            // shorter than the source id lists and lose their index match with them.
            for (int i = 0; i < _areaObj.deploy_main_branch.Count; ++i)
            {
                wcgPointRef = _AWCGGStageBattle.instance.BattleMgr.MapRef
                    .getPoint(_areaObj.deploy_main_branch[i]);
                if (null != wcgPointRef)
                {
                    this._m_lDeployMainBranchs.Add(wcgPointRef.pos);
                }
            }
            for (int i = 0; i < _areaObj.deploy_branch.Count; ++i)
            {
                wcgPointRef = _AWCGGStageBattle.instance.BattleMgr.MapRef
                    .getPoint(_areaObj.deploy_branch[i]);
                if (null != wcgPointRef)
                {
                    this._m_lDeployBranchs.Add(wcgPointRef.pos);
                }
            }
        }
    }

    public int BelongGroup { get { return this._m_iBelongGroup; } }
    public WCGAreaObj AreaObj { get { return this.areaObj; } }
    public WCGBattleTeam battleTeam { get { return this._m_btBattleTeam; } }
    public List<WCGPointInfo> areaPointList { get { return this._m_lAreaPointList; } }
    public List<DLMapPos> polygonPoints { get { return this._m_lAreaPolygonPoints; } }

    //------------------------------------------------------------------------------
    public List<DLMapPos> DeployMainBranchs
    {
        get { return _m_lDeployMainBranchs; }
    }


    //------------------------------------------------------------------------------
    public List<DLMapPos> DeployBranchs
    {
        get { return _m_lDeployBranchs; }
    }


    //------------------------------------------------------------------------------
    public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Area toAreaInfo()
    {
        // Carries only the area id and the owning group. fromAreaInfo reads back only the group.
        ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Area areaInfo = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Area();
        areaInfo.setAreaId(this.areaObj.area_id);
        areaInfo.setBelongGroup(this._m_iBelongGroup);

        return areaInfo;
    }

    //------------------------------------------------------------------------------
    public void fromAreaInfo(ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_Area _info)
    {
        // Goes through initBelongGroup, not setBelongGroup, so the group is applied even when
        // unchanged and nothing is queued for a later recheck.
        this.initBelongGroup(_info.getBelongGroup());
    }

    //------------------------------------------------------------------------------
    public void initBelongGroup(int _groupId)
    {
        // Sets the group and team, then asks the battle manager whether that team is visible. Only
        // when it is visible are both flags set to true and _enterArea handed to
        // WCGCommonActionMonoTask.dealAction. Otherwise both flags keep their previous values.
        this._m_iBelongGroup = _groupId;
        this._m_btBattleTeam = this._m_sMapMgr.BattleMgr.GetTeam(this._m_iBelongGroup);

        bool tmpBool = this._m_sMapMgr.BattleMgr.judgeCanSee(this._m_btBattleTeam);

        if (tmpBool)
        {
            this._m_bTarAreaCanSee = tmpBool;
            this._m_bCurAreaCanSee = tmpBool;

            //select monoTask execute
            WCGCommonActionMonoTask.dealAction(this._enterArea);
        }
    }

    public void reInitAreaFog()
    {
        // Recomputes visibility from the current team and makes current equal to target, so a
        // pending recheckAreaSeeState returns early. _enterArea runs synchronously here, and
        // nothing runs when the team is not visible.
        this._m_bTarAreaCanSee = this._m_sMapMgr.BattleMgr.judgeCanSee(this._m_btBattleTeam);
        this._m_bCurAreaCanSee = this._m_bTarAreaCanSee;

        if (this._m_bCurAreaCanSee)
        {
            this._enterArea();
        }
    }

    //------------------------------------------------------------------------------
    public void recheckAreaSeeState()
    {
        // Equal flags mean no pending change. This also covers a group that was changed and then
        // changed back before the recheck.
        if(this._m_bCurAreaCanSee == this._m_bTarAreaCanSee)
        {
            return;
        }

        this._m_bCurAreaCanSee = this._m_bTarAreaCanSee;

        if(this._m_bCurAreaCanSee)
        {
            this._enterArea();
        }
        else
        {
            this._outArea();
        }
    }

    //------------------------------------------------------------------------------
    public void setBelongGroup(int _groupId)
    {
        // The same group returns without doing anything, so repeated calls neither queue the area
        // nor touch the flags.
        if (_groupId != this._m_iBelongGroup)
        {
            this._m_iBelongGroup = _groupId;
            this._m_btBattleTeam = this._m_sMapMgr.BattleMgr.GetTeam(this._m_iBelongGroup);

            bool tmpBool = this._m_sMapMgr.BattleMgr.judgeCanSee(this._m_btBattleTeam);
            // Only the target is updated here. The area is queued when it differs from the current
            // flag, and the enter or out calls wait for recheckAreaSeeState.
            this._m_bTarAreaCanSee = tmpBool;
            if (this._m_bCurAreaCanSee != tmpBool)
            {
                //recheck in task refreshAllArea
                this._m_sMapMgr.BattleMgr.addNeedRefreshArea(this);
                if(null != this._m_sMapMgr && null != this._m_sMapMgr.BattleMgr)
                {
                    this._m_sMapMgr.BattleMgr.setNeedRefreshAllAssistObj();
                }                
            }
        }
    }

    protected void _outArea()
    {
        // Mirror of _enterArea with the same point order and flag. The current flag in
        // recheckAreaSeeState keeps the two alternating for each area.
        for (int i = 0; i < this.areaPointList.Count; ++i)
        {
            this._m_sMapMgr.outSeePoint(this.areaPointList[i].Pos.x, this.areaPointList[i].Pos.z, true);
        }
    }

    protected void _enterArea()
    {
        for (int i = 0; i < this.areaPointList.Count; ++i)
        {
            this._m_sMapMgr.enterSeePoint(
                this.areaPointList[i].Pos.x,
                this.areaPointList[i].Pos.z,
                true);
        }
    }

    //------------------------------------------------------------------------------
    public void addPoint(WCGPointInfo _point)
    {
        // A null point is ignored. Duplicates are not checked, so adding a point twice lists it
        // twice on both sides and makes _enterArea visit it twice.
        if (null == _point)
        {
            return;
        }

        this._m_lAreaPointList.Add(_point);
        _point._addArea(this);
    }

    //------------------------------------------------------------------------------
    public bool judgeGroupEnable(int _groupId)
    {
        // Matches the owning group itself, or any group the owning team's GroupObj counts as a
        // friend. With a null team, for example before initBelongGroup or after discard, only an
        // equal group id matches.
        if (this.BelongGroup == _groupId)
        {
            return true;
        }

        if (null != this.battleTeam && this.battleTeam.GroupObj.isFriend(_groupId))
        {
            return true;
        }

        return false;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 判断点是否在区域内
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool isPointInArea(DLMapPos pos)
    {
        //多边形点数小于4个或者没有多边形范围的区域, 使用的是矩形判断
        if (this.polygonPoints == null || this.polygonPoints.Count < 4)
        {
            // The rectangle is half-open: minimums are inclusive and maximums exclusive. With
            // pos_a (2,5) and pos_b (6,1), x must lie in [2,6) and z in [1,5), so (6,3) is
            // outside. Equal x or z values give an empty rectangle.
            int minX = Math.Min(this.AreaObj.pos_a.x, this.AreaObj.pos_b.x);
            int maxX = Math.Max(this.AreaObj.pos_a.x, this.AreaObj.pos_b.x);
            int minY = Math.Min(this.AreaObj.pos_a.z, this.AreaObj.pos_b.z);
            int maxY = Math.Max(this.AreaObj.pos_a.z, this.AreaObj.pos_b.z);

            if (pos.x >= minX && pos.x < maxX &&
                pos.z >= minY && pos.z < maxY)
            {
                return true;
            }
        }
        else if (DLCommon.checkPointInPolygon(pos, this.polygonPoints))// 判断点是否在多边形内
        {
            return true;
        }

        return false;
    }


    //------------------------------------------------------------------------------
    /// <summary>
    /// 废弃
    /// </summary>
    public void discard()
    {
        // Clears only this side: points added earlier still list this area in their belong lists.
        // AreaObj returns null afterwards.
        this._m_iBelongGroup = 0;
        this.areaObj = null;
        this._m_lAreaPointList.Clear();
        this._m_btBattleTeam = null;
        this._m_lAreaPolygonPoints.Clear();
        this._m_lDeployBranchs.Clear();
        this._m_lDeployMainBranchs.Clear();
    }
}

//------------------------------------------------------------------------------
public class WCGPointInfo
{
    //------------------------------------------------------------------------------
    public static WCGIntRange g_REnableHeightRng = new WCGIntRange(
        -1000, 1000);
    /// <summary>
    /// g_REnableHeightRng above is the height gate read by pointEnable, walkable, viewable, reset
    /// and resetOnlyView. G_RefreshSetting recreates it with the same bounds.
    /// </summary>
    public static WCGIntRange g_REnableShowHeightRng = new WCGIntRange(
        -500, 500);

    /// <summary>
    /// Static initializers read the core config singleton the first time the class is used, so that
    /// config must be available by then. G_RefreshSetting reads it again.
    /// </summary>
    private static int _g_iViewAbleHeight = WCGSingleton<WCGRefCoreMgr>.instance.general.can_view_delta_height;
    /// <summary>
    /// The largest absolute height difference allowed for ground walking, building and the ground
    /// emptiness check. For example, with 50, a source at 100 and a cell at 160 give 60 &gt; 50, so
    /// the cell is rejected.
    /// </summary>
    private static int _g_iWalkableHeight = WCGSingleton<WCGRefCoreMgr>.instance.general.can_walk_delta_height;

    //------------------------------------------------------------------------------
    private DLMapPos point = null;
    private short _m_fHeight = 0;
    /// <summary>
    /// Occupant slots: moveActor for ground movers, flyActor for flyers, buildingActor for ground
    /// buildings. occupy fills them and leave clears them.
    /// </summary>
    private WCGActorLogic moveActor = null;
    private WCGActorLogic flyActor = null;
    private WCGActorLogic buildingActor = null;
    private WCGActorLogic _m_alZeroSizeActor = null;       // 没有体积的Actor, 比如事件瞬时mark 
    /// <summary>
    /// The number of sources currently seeing this cell. When fog is disabled it starts at 10000,
    /// so ordinary decrements never bring it to zero.
    /// </summary>
    private int _m_iSeeAbleCount = 0;
    /// <summary>
    /// Counts half-visibility sources. It only decides the fog state while the full see count is 0
    /// or less.
    /// </summary>
    private int _m_iHalfSeeAbleCount = 0;
    /// <summary>
    /// True while a field-of-view refresh is queued or running, so further count transitions do not
    /// queue it again. _refreshFieldOfView clears it. reset and resetOnlyView leave it true for
    /// cells outside the height range, so count changes never schedule a refresh for them.
    /// </summary>
    private bool _m_bIsCurRefreshing = false;
    /// <summary>
    /// Timeline of the most recent tryShowTipIndex call. A new timeline restarts _m_iShowTipIndex
    /// at 0.
    /// </summary>
    private long _m_lShowTipTimeLine = 0;
    private int _m_iShowTipIndex = 0;
    private List<WCGArea> _m_lBelongAreaList = null;

    //------------------------------------------------------------------------------
    public WCGPointInfo(int _x, int _y, short _height, bool _isFogDisable)
    {
        // With fog disabled, the cell is pushed to WCGFieldOfViewMgr as visible immediately. All
        // actor slots are null at that point, so _refreshActor has no actors to update.
        this.point = new DLMapPos(_x, _y);
        this._m_fHeight = _height;
        this.moveActor = null;
        this.flyActor = null;
        this.buildingActor = null;
        this._m_alZeroSizeActor = null;
        if (_isFogDisable)
        {
            this._m_iSeeAbleCount = 10000;
            this._refreshFieldOfView();
        }
        else
        {
            this._m_iSeeAbleCount = 0;
        }
        this._m_iHalfSeeAbleCount = 0;
        this._m_bIsCurRefreshing = false;

        this._m_lBelongAreaList = new List<WCGArea>();
    }

    /// <summary>
    /// Rebuilds the enable range and rereads both height limits from config. g_REnableShowHeightRng
    /// is left as it is.
    /// </summary>
    public static void G_RefreshSetting()
    {
        g_REnableHeightRng = new WCGIntRange(-1000, 1000);
        _g_iViewAbleHeight = WCGSingleton<WCGRefCoreMgr>.instance.general.can_view_delta_height;
        _g_iWalkableHeight = WCGSingleton<WCGRefCoreMgr>.instance.general.can_walk_delta_height;
    }

    //------------------------------------------------------------------------------
    public short height { get { return this._m_fHeight; } }

    public DLMapPos Pos { get { return this.point; } }

    public int seeAbleCount { get { return this._m_iSeeAbleCount; } }

    public int halfSeeAbleCount { get { return this._m_iHalfSeeAbleCount; } }

    public bool isCurRefreshing{get{return this._m_bIsCurRefreshing;}}

    public List<WCGArea> belongAreaList { get { return this._m_lBelongAreaList; } }

    /// <summary>
    /// Either count being positive counts as visible, so half-seen cells also show their occupants
    /// in _refreshActor.
    /// </summary>
    public bool seeAble
    {
        get
        {
            if(this._m_iHalfSeeAbleCount > 0 || this._m_iSeeAbleCount > 0)
            {
                return true;
            }

            return false;
        }
    }

    //------------------------------------------------------------------------------
    public WCGActorLogic getActor(EWCGMoveType _moveType)
    {
        // Any move type other than GROUND reads the fly slot.
        return (_moveType == EWCGMoveType.GROUND) ? this.moveActor : this.flyActor;
    }

    //------------------------------------------------------------------------------
    public WCGArea GetBelongArea(int _groupId)
    {
        // Returns the first area, in the order areas were added, that passes judgeGroupEnable for
        // the group, or null when none does. InGroupArea applies the same test but returns only
        // whether such an area exists.
        for(int i = 0; i < this.belongAreaList.Count; ++i)
        {
            if(this.belongAreaList[i].judgeGroupEnable(_groupId))
            {
                return this.belongAreaList[i];
            }
        }

        return null;
    }

    //------------------------------------------------------------------------------
    public bool InGroupArea(int _groupId)
    {
        for(int i = 0; i < this.belongAreaList.Count; ++i)
        {
            if (this.belongAreaList[i].judgeGroupEnable(_groupId))
            {
                return true;
            }
        }

        return false;
    }

    //------------------------------------------------------------------------------
    public void tmpShow(WCGBattleMapMgr _map, EWCGMoveType _moveType)
    {
        // Paired with clearTmpShow, which passes the same coordinates and count 1 to
        // LeavePointView.
        _map.EnterPointView(this.point.x, this.point.z, 1, _moveType);
    }

    //------------------------------------------------------------------------------
    public void clearTmpShow(WCGBattleMapMgr _map, EWCGMoveType _moveType)
    {
        _map.LeavePointView(this.point.x, this.point.z, 1, _moveType);
    }

    //------------------------------------------------------------------------------
    public bool buildAble(short _srcHeight, EWCGMoveType _moveType, bool _isGroundBuilding)
    {
        // Checks run in order: height difference, then any building on the cell, then the slot for
        // the given move type. Move types other than FLY and GROUND only need the first two checks
        // to pass.
        if (Math.Abs(this._m_fHeight - _srcHeight) > _g_iWalkableHeight)
        {
            return false;
        }

        if (this.buildingActor != null)
        {
            return false;
        }

        if (_moveType == EWCGMoveType.FLY)
        {
            if (this.flyActor == null)
            {
                return true;
            }

            return false;
        }
        else if (_moveType == EWCGMoveType.GROUND)
        {
            if (this.moveActor == null)
            {
                return true;
            }

            return false;
        }

        return true;
    }

    //------------------------------------------------------------------------------
    public bool walkableIgnoreCollide(short _srcHeight, EWCGMoveType _moveType)
    {
        // Passes weight 0 with collision ignored, so only the height range and, for ground, the
        // height difference decide the result.
        return this.walkable(_srcHeight, 0, _moveType, true);
    }

    //------------------------------------------------------------------------------
    public bool pointEnable(int _weight, EWCGMoveType _moveType, bool _ignoreCollide)
    {
        // Like walkable without the height-difference check. An occupant blocks only when its
        // weight is at least the requested one and this cell is its centre. For example, an
        // occupant of weight 3 centred here blocks a request of 3 but not one of 5, and never
        // blocks from a non-centre cell. A ground occupant of weight 0 always blocks.
        if (!g_REnableHeightRng.inRange(this._m_fHeight))
        {
            return false;
        }

        if (_moveType == EWCGMoveType.FLY)
        {
            if (this.flyActor == null || _ignoreCollide)
            {
                return true;
            }

            if (this.flyActor.weight >= _weight && this.point.equals(this.flyActor.CenterPos))
            {
                return false;
            }
        }
        else if (_moveType == EWCGMoveType.GROUND)
        {
            if (this.moveActor == null || _ignoreCollide)
            {
                return true;
            }

            if (this.moveActor.weight == 0)
            {
                return false;
            }

            if (this.moveActor.weight >= _weight && this.point.equals(this.moveActor.CenterPos))
            {
                return false;
            }
        }

        return true;
    }

    //------------------------------------------------------------------------------
    public bool walkable(short _srcHeight, int _weight, EWCGMoveType _moveType, bool _ignoreCollide)
    {
        // FLY skips the height-difference check entirely. For GROUND that check runs before the
        // occupant tests, so a cell that is too steep fails even when collision is ignored.
        if (!g_REnableHeightRng.inRange(this._m_fHeight))
        {
            return false;
        }

        if (_moveType == EWCGMoveType.FLY)
        {
            if (this.flyActor == null || _ignoreCollide)
            {
                return true;
            }

            if (this.flyActor.weight >= _weight && this.point.equals(this.flyActor.CenterPos))
            {
                return false;
            }
        }
        else if (_moveType == EWCGMoveType.GROUND)
        {
            if (Math.Abs(this._m_fHeight - _srcHeight) > _g_iWalkableHeight)
            {
                return false;
            }

            if (this.moveActor == null || _ignoreCollide)
            {
                return true;
            }

            if (this.moveActor.weight == 0)
            {
                return false;
            }

            if (this.moveActor.weight >= _weight && this.point.equals(this.moveActor.CenterPos))
            {
                return false;
            }
        }

        return true;
    }

    //------------------------------------------------------------------------------
    public bool viewable(short _srcHeight, EWCGMoveType _moveType)
    {
        // Only upward differences are limited on the ground. For example, with a limit of 30 and a
        // source at 100, a cell at 140 gives 40 and is not viewable, while a cell at 20 gives -80
        // and is viewable.
        if (!g_REnableHeightRng.inRange(this._m_fHeight))
        {
            return false;
        }
        if (_moveType == EWCGMoveType.FLY)
        {
            return true;
        }

        return ((this._m_fHeight - _srcHeight) <= _g_iViewAbleHeight);
    }

    //------------------------------------------------------------------------------
    public bool isMoveAbleEmpty(short _srcHeight, EWCGMoveType _moveType) {
        // FLY looks only at the fly slot and ignores height entirely, including the enable range.
        // GROUND also requires the height difference to be within the walk limit.
        if (_moveType == EWCGMoveType.FLY)
        {
            return null == this.flyActor;
        }

        if (Math.Abs(this._m_fHeight - _srcHeight) > _g_iWalkableHeight)
        {
            return false;
        }

        return null == this.moveActor;
    }

    //------------------------------------------------------------------------------
    public int tryShowTipIndex(long _timeline)
    {
        // Hands out sequential indices per timeline. The first call with a new timeline returns 0,
        // and later calls with the same timeline return 1, 2 and so on.
        if (this._m_lShowTipTimeLine != _timeline)
        {
            this._m_lShowTipTimeLine = _timeline;
            this._m_iShowTipIndex = 0;
        }
        else
        {
            this._m_iShowTipIndex++;
        }

        return this._m_iShowTipIndex;
    }

    //------------------------------------------------------------------------------
    public void occupy(WCGActorLogic _actor)
    {
        if (null == _actor)
        {
            return;
        }

        // Actors that ignore collision go only into the zero-size slot and replace whatever was
        // there. They never take the ground, fly or building slots.
        if (_actor.IgnoreCollide)
        {
            this.setZeroSizeActor(_actor);
            return;
        }

        if (_actor.ActorRef.is_ground_building)
        {
            // A second ground building on the same cell is logged as an error but still replaces
            // the first one.
            if (this.buildingActor != null)
            {
                Debug.LogError("ground building " + _actor.Sid + " actor id: " + _actor.ActorRef.id + " multi to pos : "
                    + this.point.ToString() + " with sid: " + this.buildingActor.Sid + " actor id: " + this.buildingActor.ActorRef.id);
            }
            this.buildingActor = _actor;
        }
        else if (_actor.ActorRef.move_type == EWCGMoveType.FLY)
        {
            if (null == this.flyActor)
            {
                this.flyActor = _actor;
            }
            else
            {
                // An existing flyer keeps the slot whenever its weight is greater than or equal to
                // the newcomer's, so only a strictly heavier flyer replaces it.
                if (this.flyActor.weight >= _actor.weight)
                {
                    return;
                }

                if (this.flyActor.weight == _actor.weight && this.point.equals(this.flyActor.CenterPos))
                {
                    return;
                }

                this.flyActor = _actor;
            }
        }
        else if (_actor.ActorRef.move_type == EWCGMoveType.GROUND)
        {
            // Ground rules: an empty slot is taken, a weight-0 actor always takes the slot, a
            // weight-0 holder keeps it against any other weight, and otherwise only a strictly
            // heavier actor replaces the holder.
            if (null == this.moveActor)
            {
                this.moveActor = _actor;
            }
            //权重为0的Actor, 直接占据地
            else if(_actor.weight == 0)
            {
                this.moveActor = _actor;
            }
            //地上已有权重为0的Actor, 不可再占
            else if (this.moveActor.weight == 0)
            {
                return;
            }
            else
            {
                if (this.moveActor.weight >= _actor.weight)
                {
                    return;
                }

                if (this.moveActor.weight == _actor.weight && this.point.equals(this.moveActor.CenterPos))
                {
                    return;
                }

                this.moveActor = _actor;
            }
        }
    }

    //------------------------------------------------------------------------------
    public void setZeroSizeActor(WCGActorLogic _actor)
    {
        // ReferenceEquals compares the references directly, so any == overload on the actor type
        // plays no part.
        if (System.Object.ReferenceEquals(null, _actor))
        {
            return;
        }

        this._m_alZeroSizeActor = _actor;
    }

    //------------------------------------------------------------------------------
    public void removeZeroSizeActor(WCGActorLogic _actor)
    {
        if (System.Object.ReferenceEquals(null, _actor))
        {
            return;
        }

        // Only the actor currently in the slot clears it; any other actor leaves the slot as it
        // is.
        if (!System.Object.ReferenceEquals(this._m_alZeroSizeActor, _actor))
        {
            return;
        }

        this._m_alZeroSizeActor = null;
    }

    //------------------------------------------------------------------------------
    public void addSeeCount(WCGBattleMgr _battleMgr, bool _isInTask)
    {
        // Only the 0 to 1 transition schedules a refresh; 1 to 2 does nothing. Inside a task the
        // refresh runs at once, otherwise the cell is queued on the battle manager. A refresh
        // already pending absorbs the change.
        ++this._m_iSeeAbleCount;
        if (this._m_iSeeAbleCount == 1)
        {
            if (this._m_bIsCurRefreshing)
            {
                return;
            }

            this._m_bIsCurRefreshing = true;
            
            if (_isInTask)
            {
                this._refreshFieldOfView();
            }
            else
            {
                _battleMgr.addRefreshPointInfo(this);
            }
        }
    }

    //------------------------------------------------------------------------------
    public void rmvSeeCount(WCGBattleMgr _battleMgr, bool _isInTask)
    {
        // Only the 1 to 0 transition schedules a refresh. The pending flag stops the same cell
        // from being queued twice.
        --this._m_iSeeAbleCount;
        if (this._m_iSeeAbleCount == 0)
        {
            if (this._m_bIsCurRefreshing)
            {
                return;
            }

            this._m_bIsCurRefreshing = true;

            if (_isInTask)
            {
                this._refreshFieldOfView();
            }
            else
            {
                _battleMgr.addRefreshPointInfo(this);
            }
        }
    }

    //------------------------------------------------------------------------------
    public void addHalfSeeCount(WCGBattleMgr _battleMgr, bool _isInTask)
    {
        ++this._m_iHalfSeeAbleCount;
        // Half-see changes matter only while the full count is 0 or less, and only the 0 to 1
        // transition of the half count schedules a refresh. If the full count later drops,
        // _refreshFieldOfView falls back to half-see on its own.
        if (this._m_iSeeAbleCount <= 0 && this._m_iHalfSeeAbleCount == 1)
        {
            if (this._m_bIsCurRefreshing)
            {
                return;
            }

            this._m_bIsCurRefreshing = true;

            if (_isInTask)
            {
                this._refreshFieldOfView();
            }
            else
            {
                _battleMgr.addRefreshPointInfo(this);
            }
        }
    }

    //------------------------------------------------------------------------------
    public void rmvHalfSeeCount(WCGBattleMgr _battleMgr, bool _isInTask)
    {
        --this._m_iHalfSeeAbleCount;
        // Only the 1 to 0 transition of the half count, with no full see, schedules a refresh,
        // which then sets the cell to not visible.
        if (this._m_iSeeAbleCount <= 0 && this._m_iHalfSeeAbleCount == 0)
        {
            if (this._m_bIsCurRefreshing)
            {
                return;
            }

            this._m_bIsCurRefreshing = true;

            if (_isInTask)
            {
                this._refreshFieldOfView();
            }
            else
            {
                _battleMgr.addRefreshPointInfo(this);
            }
        }
    }

    //------------------------------------------------------------------------------
    protected void _refreshActor()
    {
        // Each occupant that has a view gets the same visibility, taken from seeAble, including
        // the zero-size actor.
        bool canSee = this.seeAble;
        if (this.moveActor != null && this.moveActor.ActorView != null)
        {
            this.moveActor.setVisable(canSee);
        }
        if (this.flyActor != null && this.flyActor.ActorView != null)
        {
            this.flyActor.setVisable(canSee);
        }
        if (this.buildingActor != null && this.buildingActor.ActorView != null)
        {
            this.buildingActor.setVisable(canSee);
        }
        if (this._m_alZeroSizeActor != null && this._m_alZeroSizeActor.ActorView != null)
        {
            this._m_alZeroSizeActor.setVisable(canSee);
        }
    }

    //------------------------------------------------------------------------------
    protected internal void _refreshFieldOfView() {
        // Occupants are updated first, then the fog cell: a full count above 0 gives can-see,
        // otherwise a half count above 0 gives half-see, otherwise can-not-see. The pending flag
        // is cleared last so new transitions can schedule again.
        this._refreshActor();

        if (this.seeAbleCount <= 0) {
            if (this.halfSeeAbleCount > 0) {
                WCGFieldOfViewMgr.instance.setHalfSee(this.point.x, this.point.z);
            }
            else {
                WCGFieldOfViewMgr.instance.setCanNotSee(this.point.x, this.point.z);
            }
        }
        else {
            WCGFieldOfViewMgr.instance.setCanSee(this.point.x, this.point.z);
        }

        this._m_bIsCurRefreshing = false;
    }

    //------------------------------------------------------------------------------
    public void leave(WCGActorLogic _actor)
    {
        // The building slot is cleared by identity whatever the actor's type. The ground or fly
        // slot is chosen from the actor's own move_type, and only that slot is checked.
        if (this.buildingActor == _actor)
        {
            this.buildingActor = null;
        }

        this.removeZeroSizeActor(_actor);

        if (_actor.ActorRef.move_type == EWCGMoveType.FLY)
        {
            if (this.flyActor == _actor)
            {
                this.flyActor = null;
            }
        }
        else if (_actor.ActorRef.move_type == EWCGMoveType.GROUND)
        {
            if (this.moveActor == _actor)
            {
                this.moveActor = null;
            }
        }
    }

    //------------------------------------------------------------------------------
    protected internal void _addArea(WCGArea _area)
    {
        // A null area is ignored and duplicates are not filtered. This is reached through
        // WCGArea.addPoint, which adds the point on its own side.
        if(null == _area)
        {
            return;
        }

        this._m_lBelongAreaList.Add(_area);
    }

    //------------------------------------------------------------------------------
    public void reset(bool _isFogDisable)
    {
        // Clears all occupants and restarts the counts. With fog disabled the cell is pushed as
        // visible first. The pending flag is then set from the height range, so cells outside the
        // range stay locked against later refreshes.
        this.moveActor = null;
        this.flyActor = null;
        this.buildingActor = null;
        this._m_alZeroSizeActor = null;
        if (_isFogDisable)
        {
            this._m_iSeeAbleCount = 10000;
            this._refreshFieldOfView();
        }
        else
        {
            this._m_iSeeAbleCount = 0;
        }
        this._m_iHalfSeeAbleCount = 0;
        if (WCGPointInfo.g_REnableHeightRng.inRange(this._m_fHeight))
        {
            this._m_bIsCurRefreshing = false;
        }
        else
        {
            this._m_bIsCurRefreshing = true;
        }
    }

    //------------------------------------------------------------------------------
    public void resetOnlyView(bool _isFogDisable)
    {
        // Like reset but keeps the occupants, and then reapplies their visibility from the new
        // counts. The fog cell itself is updated only when fog is disabled.
        if (_isFogDisable)
        {
            this._m_iSeeAbleCount = 10000;
            this._refreshFieldOfView();
        }
        else
        {
            this._m_iSeeAbleCount = 0;
        }
        this._m_iHalfSeeAbleCount = 0;
        if (WCGPointInfo.g_REnableHeightRng.inRange(this._m_fHeight))
        {
            this._m_bIsCurRefreshing = false;
        }
        else
        {
            this._m_bIsCurRefreshing = true;
        }

        this._refreshActor();
    }

    //------------------------------------------------------------------------------
    public void discard()
    {
        // Pos returns null after this, and the areas this cell belonged to are forgotten on this
        // side only.
        this.point = null;
        this._m_fHeight = 0;
        this.moveActor = null;
        this.flyActor = null;
        this.buildingActor = null;
        this._m_alZeroSizeActor = null;
        this._m_iSeeAbleCount = 0;
        this._m_iHalfSeeAbleCount = 0;
        this._m_bIsCurRefreshing = false;
        this._m_lShowTipTimeLine = 0;
        this._m_iShowTipIndex = 0;
        this._m_lBelongAreaList.Clear();
    }
}

//------------------------------------------------------------------------------
public class WCGSegmentInfo
{
    /// <summary>
    /// Record of the segment. pointA and pointB are its endpoints, and direction is B minus A.
    /// </summary>
    public WCGSegmentObj segmentObj;
    public WCGPointObj pointA;
    public WCGPointObj pointB;
    public DLMapPos direction;
    /// <summary>
    /// Successor in a chain of segments. It starts null and is set through SetNextSegment or
    /// directly, since the field is public.
    /// </summary>
    public WCGSegmentInfo nextSegment;

    /// <summary>
    /// Squared distance between the endpoints, kept as a long and computed once in the constructor.
    /// It is not updated if pointA or pointB is reassigned later.
    /// </summary>
    private long _m_iSegSqrLength = 0;

    //------------------------------------------------------------------------------
    public WCGSegmentInfo(WCGSegmentObj _pathObj, WCGPointObj _pointA, WCGPointObj _pointB)
    {
        this.segmentObj = _pathObj;
        this.pointA = _pointA;
        this.pointB = _pointB;
        // Both points must be non-null, because their positions are read here. For example, A at
        // (1,2) and B at (4,6) give direction (3,4) and, assuming SqrDistance is the usual sum of
        // squared differences, a squared length of 25.
        this.direction = this.pointB.pos - this.pointA.pos;
        this.nextSegment = null;
        this._m_iSegSqrLength = DLMapPos.SqrDistance(this.pointA.pos, this.pointB.pos);
    }

    //------------------------------------------------------------------------------
    public long segSqrLength
    {
        get { return this._m_iSegSqrLength; }
    }

    //------------------------------------------------------------------------------
    public void SetNextSegment(WCGSegmentInfo _segment)
    {
        this.nextSegment = _segment;
    }

    //------------------------------------------------------------------------------
    public override string ToString()
    {
        // Relies on DLMapPos-style formatting from each point's ToString, shown as "A:..., B:...".
        return string.Format("A:{0} , B:{1}", this.pointA.ToString(), this.pointB.ToString());
    }
}
