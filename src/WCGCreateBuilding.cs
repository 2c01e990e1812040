/*
 * Holds the single building placement in progress. It keeps the chosen building data, the team, a
 * half-transparent preview view and the current screen and map positions. Selecting a building
 * pulls a preview from the team's actor cache, centres it on screen and snaps it to a buildable
 * cell near the ground point under the screen position. Camera drags and screen moves recompute
 * the cell, and RefreshBuilding moves the preview, the op bar and the area tips. ConfirmBuilding
 * hands the final cell to the data object, and clearSelect returns the preview to the cache. A
 * serial counter goes up on each select, drag start, drag end and clear.
 */
using UnityEngine;

using GarvaFen;
/*
 * 用于创建战局中的建筑
 * 由于用于创建建筑的UI完全不同，这里提供方式使逻辑可以完全分离。
 * 数据逻辑方面：
 * 分为两个大部分  1•通过UWEmap方式创建建筑，  2•通过UWEDungeon方式创建建筑
 * 他们分别依赖的数据完全不同也是为什么要分2部分的原因
 * 
 * UI逻辑：
 * 设定创建位置的UI
 * 确定创建按钮
 * 一键创建按钮
 * 
 * 
 * */

//类示例
public class WCGCreateBuilding : WCGSingleton<WCGCreateBuilding> {

    /// <summary>
    /// Goes up on each select, drag start, drag end and clear.
    /// </summary>
    private int _m_iOpSerialize = 0;

    /// <summary>
    /// Preview view taken from the team's actor cache. It is kept across reselection and handed
    /// back only in clearSelect.
    /// </summary>
    private WCGActorView _m_sCreateView = null;

    public WCGActorView CreateView{
        get{
            return _m_sCreateView;
        }
    }

    private _AWCGCreateBuildingDataObj _m_doBuildingDataObj = null;
    public _AWCGCreateBuildingDataObj buildingData {
        get {
            return _m_doBuildingDataObj;
        }
    }

    private WCGBattleTeam _m_sTeam = null;

    private Vector2 _m_vScreenPos;
    public Vector2 screenPos
    {
        get
        {
            return _m_vScreenPos;
        }
    }
    /// <summary>
    /// Last rounded map cell under the cursor, used to skip recalculation when the cell has not
    /// changed.
    /// </summary>
    private DLMapPos _m_vHitPos = new DLMapPos();
    /// <summary>
    /// Cell where the building will be created; it stays unchanged when a recalculation returns
    /// null.
    /// </summary>
    private DLMapPos _m_vCreatePoint;
    /// <summary>
    /// Scratch value for the clamping in chgScreenPos.
    /// </summary>
    private float _m_tempValue;

    public int OpSerialize
    {
        get
        {
            return _m_iOpSerialize;
        }
    }

    public WCGBattleTeam SelectTeam
    {
        get
        {
            return _m_sTeam;
        }
    }

    public void SelectActorBuilding(WCGActorRefObj _actorRef , int _level , WCGBattleTeam _team)
    {
        _setSelectBuilding(new WCGCreateActorBuildingDataObj(_actorRef , _level) , _team);
    }

    public void SelectBuilding(WCGActorRefObj _buildingRef, int _level, WCGBattleTeam _team)
    {
        _setSelectBuilding(new WCGCreateBuildingDataObj(_buildingRef, _level), _team);
    }

    public void SelectHeroBuilding(WCGActorHeroMgr.WCGActorHeroInfo _heroInfo, WCGBattleTeam _team)
    {
        _setSelectBuilding(new WCGCreateHeroBuildingDataObj(_heroInfo), _team);
    }

    /// <summary>
    /// The preview is popped from the cache only when none is held; an existing one is
    /// re-initialised with the new building. Its alpha is set to 0.5.
    /// </summary>
    protected void _setSelectBuilding(_AWCGCreateBuildingDataObj _building, WCGBattleTeam _team)
    {
        _m_doBuildingDataObj = _building;
        _m_sTeam = _team;
        //生成节点的模型显示
        if (null == _m_sCreateView)
        {
            _m_sCreateView = _m_sTeam.BattleMgr.actorCacheMgr.popItem(_building.buildingRef, _building.level, _building.buildingLevel, null);
        }
        _m_sCreateView.setGround(false);
        _m_sCreateView.Init(_building.buildingRef, _building.buildingLevel);
        _m_sCreateView.setAlpha(0.5f);

        //设定该建筑的其他显示关联信息...
        WCGGGUIWndBlood.instance.createBuildingOpBar.showWnd();
        WCGGGUIWndBlood.instance.createBuildingOpBar.setTextContent(_building.buildingLevel.produce_cost);
        // Starts at the screen centre, e.g. (960, 540) on a 1920x1080 screen.
        _m_vScreenPos = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // Sets the last hit cell to (-100, -100) so the first recalculation cannot match it and be
        // skipped.
        _m_vHitPos.set(-100, -100);
        refreshCreatePos(_m_vScreenPos, 4);
        WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
        AddOpSerialize();

        WCGBuildingAreaTipMgr.instance.InitAreaTips(_m_doBuildingDataObj.buildingRef.length, _m_doBuildingDataObj.buildingRef.width, _m_sCreateView);
        WCGBuildingDefaultRangeMgr.instance.initDefaultRangeTag(_m_sCreateView);

        RefreshBuilding();
    }

    //计算一个可以被创建的位置
    private DLMapPos calcInitScreenPos(Vector2 _screenPos , int _searchDis)
    {
        if (null == _m_doBuildingDataObj)
        {
            return null;
        }
        Vector3 pos = GetPos(_screenPos);
        // Turns the ground point into a buildable cell; null means no data is selected or the cell
        // is unchanged.
        return _calcuCanBuildPos(pos.x, pos.z, _searchDis );
    }

    /// <summary>
    /// Same as _calcuCanBuildPos without the unchanged-cell skip, so quickBuild always gets a cell.
    /// </summary>
    private DLMapPos _calcuCanBuildPosWithOutCheckEqual(float _x, float _y, int _searchDis)
    {
        if (null == _m_doBuildingDataObj || null == _m_sTeam || null == _m_sTeam.BattleMgr)
        {
            return null;
        }

        int curPosX = DLCommon.roundToInt(_x);
        int curPosZ = DLCommon.roundToInt(_y);
        _m_vHitPos.set(curPosX, curPosZ);

        DLMapPos newPos = WCGSingleton<WCGBattleMapUserOpExpandFieldDealer>.instance.tryGetBuildAbleExpandEmptyPoint(_m_sTeam.BattleMgr.Map, curPosX, curPosZ, _m_doBuildingDataObj.buildingRef, _m_sTeam.GroupObj.id, _searchDis);
        if (null != newPos)
        {
            return newPos;
        }

        // If no buildable cell is found within _searchDis, the rounded cell itself is returned
        // unchecked.
        return new DLMapPos(curPosX, curPosZ);
    }

    private DLMapPos _calcuCanBuildPos(float _x, float _y, int _searchDis)
    {
        if ((null == _m_doBuildingDataObj) || (null == _m_sTeam) || (null == _m_sTeam.BattleMgr))
        {
            return null;
        }

        int curPosX = DLCommon.roundToInt(_x);
        int curPosZ = DLCommon.roundToInt(_y);

        // Ground point (12.4, 7.6) rounds to (12, 8); if the last hit was (12, 8), null is
        // returned and the current create point is kept.
        if (_m_vHitPos.equals(curPosX, curPosZ))
        {
            return null;
        }
        _m_vHitPos.set(curPosX, curPosZ); 

        DLMapPos newPos = WCGSingleton<WCGBattleMapUserOpExpandFieldDealer>.instance.tryGetBuildAbleExpandEmptyPoint(_m_sTeam.BattleMgr.Map, curPosX, curPosZ, _m_doBuildingDataObj.buildingRef, _m_sTeam.GroupObj.id, _searchDis);
        if (null != newPos)
        {
            return newPos;
        }

        return new DLMapPos(curPosX, curPosZ);
    }

    public void StartDragBuilding()
    {
        AddOpSerialize();
        // The task gets the serial value from the start of the drag, and any later AddOpSerialize
        // changes the counter away from it.
        ALMonoTaskMgr.instance.addNextFrameTask(new InertiaDragBuildingTask(_m_iOpSerialize));
    }

    public void EndDragBuilding()
    {
        AddOpSerialize();
    }

    public void AddOpSerialize()
    {
        _m_iOpSerialize++;
    }

	public void refreshBuildScreenDrag()
	{
		refreshCreatePos(_m_vScreenPos, 4) ;
	}
	
    //刷新所有关于建筑生成的状态
    public void RefreshBuilding()
    {
        // Nothing is shown until both a preview and a create point exist.
        if ((null == _m_sCreateView) || (null == _m_vCreatePoint))
        {
            return;
        }
        _m_sCreateView.setPosition(_m_vCreatePoint);

        //建筑显示底部添加到UI中。
        if (null != WCGGGUIWndBlood.instance.createBuildingOpBar)
        {
            WCGGGUIWndBlood.instance.createBuildingOpBar.ShowBuildingOpBar(_m_sTeam, _m_vCreatePoint, _m_doBuildingDataObj, _m_sCreateView);
        }

        //建筑显示范围底部格子
        WCGActorRefObj _BuildingRef = _m_doBuildingDataObj.buildingRef;
        // The map's show height is divided by 100 for the area tips, so 250 becomes 2.5f.
        WCGBuildingAreaTipMgr.instance.changeAreaTips(_BuildingRef, _m_vCreatePoint, _m_sTeam.BattleMgr.Map.getShowPointHeight(_m_vCreatePoint) / 100.0f);

        WCGBuildingDefaultRangeMgr.instance.refreshBuildingDefaultRangeTagPos();
    }

    private Vector3 GetPos(Vector2 _screenPos)
    {
        Ray ray = WCGCameraController.instance.controlCamera.ScreenPointToRay(_screenPos);
        return WCGCommon.castGround(ray);
    }

    public void chgScreenPos(Vector2 _screenPos , int _searchDis )
    {
        _m_vScreenPos = _screenPos;

        // Clamps the screen position to within 30% of the screen size from the centre. On a
        // 1920-wide screen x stays in [384, 1536], so x = 1700 becomes 1536.
        _m_tempValue = _m_vScreenPos.x - Screen.width / 2f;
        if (_m_tempValue > Screen.width * 3f / 10f)
        {
            _m_vScreenPos.x = Screen.width / 2f + Screen.width * 3f / 10f;
        }
        else if (_m_tempValue < -Screen.width * 3f / 10f)
        {
            _m_vScreenPos.x = Screen.width / 2f - Screen.width * 3f / 10f;
        }
        _m_tempValue = _m_vScreenPos.y - Screen.height / 2f;
        if (_m_tempValue > Screen.height * 3f / 10f)
        {
            _m_vScreenPos.y = Screen.height / 2f + Screen.height * 3f / 10f;
        }
        else if (_m_tempValue < -Screen.height * 3f / 10f)
        {
            _m_vScreenPos.y = Screen.height / 2f - Screen.height * 3f / 10f;
        }

        refreshCreatePos(_m_vScreenPos, _searchDis);
    }

    public void refreshCreatePos(Vector2 _screenPos, int _searchDis)
    {
        _m_vScreenPos = _screenPos;
        DLMapPos newPos = calcInitScreenPos(_screenPos, _searchDis);

        if (null == newPos)
        {
            return;
        }
        _m_vCreatePoint = newPos;
        RefreshBuilding();
    }

    public void MoveScreenPosToByCamera(Vector2 _screenPos)
    {
        // Moves the camera by the ground distance between the points under the old and new screen
        // positions; the stored screen position is left unchanged.
        if ((_m_vScreenPos.x == _screenPos.x) && (_m_vScreenPos.y == _screenPos.y))
        {
            return;
        }

        Vector3 oldPos = GetPos(_m_vScreenPos) ;
        Vector3 newPos = GetPos(_screenPos) ;

        WCGSingleton<WCGBattleCameraControl>.instance.MoveDelta(newPos - oldPos) ;
    }

    /// <summary>
    /// 清除当前选定的数据
    /// </summary>
    public void clearSelect()
    {
        // The serial is bumped before clearing, and the preview goes back to the team cache, so
        // _m_sTeam must still be set here.
        AddOpSerialize();
        //创建建筑显示菜单改为静态节点
        if (null != WCGGGUIWndBlood.instance.createBuildingOpBar)
        {
            WCGGGUIWndBlood.instance.createBuildingOpBar.hideWnd();
        }

        if (null != _m_sCreateView)
        {
            _m_sTeam.BattleMgr.actorCacheMgr.pushBackCacheItem(_m_sCreateView);
            _m_sCreateView = null;
        }
        _m_doBuildingDataObj = null;

        //清空建筑范围的显示
        WCGBuildingAreaTipMgr.instance.clearAllAreaTips();
        WCGBuildingDefaultRangeMgr.instance.clear() ;
    }

    /// <summary>
    /// 确定创建建筑物
    /// </summary>
    /// <returns></returns>
    public bool ConfirmBuilding()
    {
        if (null == _m_doBuildingDataObj)
        {
            return false;
        }

        // The stage is notified before the data object decides; the result comes from the data
        // object's own ConfirmBuilding at the current cell.
        _AWCGGStageBattle.instance.onConfirmBuilding(_m_doBuildingDataObj.buildingRef, _m_doBuildingDataObj.buildingLevel);
        return _m_doBuildingDataObj.ConfirmBuilding(_m_vCreatePoint, _m_sTeam);
    }

    //用于一键创建一个建筑
    public void quickBuild()
    {
        // Searches from the team's auto-build first point within the dungeon's quick-build range,
        // and the cell found replaces the current create point before confirming.
        DLMapPos quickCreatePos = _calcuCanBuildPosWithOutCheckEqual(_m_sTeam.GroupObj.auto_build_firstpoint.x, _m_sTeam.GroupObj.auto_build_firstpoint.y, _AWCGGStageBattle.instance.BattleMgr.DungeonRef.quickBudilSearchRange);
        if (null == quickCreatePos)
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGTextTranslate.instance.getLanguage("#*CAN_NOT_FIND_RIGHT_POINT_TO_BUILD"));
            return;
        }

        _m_vCreatePoint = quickCreatePos;
        if (ConfirmBuilding())
        {
            _AWCGGStageBattle.instance.noticeTextInfo(WCGTextTranslate.instance.getLanguage("#*autobuild_begin"));
        }
    }
}
