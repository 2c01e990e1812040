/*
 * Runs the main battle window. It builds the mini map and its remark buttons from the window's
 * prefab data, tracks the mini map's zoom and the selected remark, and turns mini map clicks into
 * remark operations or view switches. Selecting a remark can zoom the mini map in, switch the
 * stage into a remark-use op state and show the use-mark op bar. A later click or drag on the mini
 * map then queues a MiniMapRemarkPlayerOp for the own team at a world position. _m_bZoonIn, the
 * scale button and the voice bar are kept in step, with the voice bar hidden while zoomed in.
 */
using UnityEngine;
using GarvaFen;
using System;
using System.Collections.Generic;

public class WCGGGUIWndBattle : _AWCGGGUIBasicWnd<WCGGGUIMonoBattle>
{
    static private WCGGGUIWndBattle _g_instance;

    /// <summary>
    /// Holds only remark items that are enabled and kept because the team has more than one real
    /// member; the scale button is stored on its own.
    /// </summary>
    private List<WCGGGUIWndMapRemarkItem> _m_lMapBattleRemarkList;        //小地图信标按钮列表
    /// <summary>
    /// The remark item of type SCALE, set in _onWndInitDone; resetScale and _autoScaleMiniMap show
    /// the zoom state on it.
    /// </summary>
    private WCGGGUIWndMapRemarkItem _m_wScaleBtn;
    private WCGGGUIWndMapRemarkItem _m_wSelectBattleRemark = null;        //被踩中的小地图信标
    private WCGGGUIWndCommonToggle _m_wRaceFaceToggle;                    //表情按钮
    private bool _m_bIsOpenFaceWnd;                                       //表情界面开关状态
    private WCGGGUIWndBattleMiniMap _m_wBattleMiniMap;                    //战斗界面小地图

    /// <summary>
    /// resetScale and _autoScaleMiniMap pass every change of this flag on to the mini map scale and
    /// the scale button's selection.
    /// </summary>
    public bool _m_bZoonIn;                                              //小地图的放大状态
    #region 对外公布的接口
    public WCGGGUIWndBattleMiniMap miniMap
    {
        get { return _m_wBattleMiniMap; }
    }
    public bool IsReadyMiniMapRemark
    {
        // Ready only when a remark is selected and its type is neither NONE nor SCALE. A mini map
        // click then places a remark instead of switching the view.
        get { return _m_wSelectBattleRemark != null && _m_wSelectBattleRemark.wnd.remarkType != EWCGMapRemark.NONE && _m_wSelectBattleRemark.wnd.remarkType != EWCGMapRemark.SCALE; }
    }
    public WCGGGUIWndMapRemarkItem scaleBtn
    {
        get { return _m_wScaleBtn; }
    }
    #endregion
    #region
    public WCGGGUIWndBattle() 
        : base(EALUIWndLayer.NORMAL)
    {

    }

    static public WCGGGUIWndBattle instance
    {
        get
        {
            // Created on first access.
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndBattle();
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoBattle.assetPath; }
    }
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoBattle.objName; }
    }
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance;}
    }
    #endregion
    #region 回调函数

    protected override void _onDiscard()
    {
        // Sub-windows are discarded and their references dropped, so the next init builds new
        // ones. The remark list is cleared but kept.
        if (_m_wBattleMiniMap != null)
        {
            _m_wBattleMiniMap.discard();
        }
        _m_wBattleMiniMap = null;
        if (this._m_lMapBattleRemarkList != null)
        {
            WCGGGUIWndMapRemarkItem _item = null;
            for (int i = 0; i < _m_lMapBattleRemarkList.Count; i++)
            {
                _item = _m_lMapBattleRemarkList[i];
                if (_item == null)
                {
                    continue;
                }
                _item.discard();
            }
            this._m_lMapBattleRemarkList.Clear();
        }
        this._m_bZoonIn = false;
        this._m_bIsOpenFaceWnd = false;
        if (_m_wRaceFaceToggle != null)
        {
            _m_wRaceFaceToggle.discard();
        }
        _m_wRaceFaceToggle = null;
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        // Unlike discard, reset keeps the sub-windows and the list and only resets their view
        // state.
        if (_m_wBattleMiniMap != null)
        {
            _m_wBattleMiniMap.resetWnd();
        }
        if (this._m_lMapBattleRemarkList != null)
        {
            WCGGGUIWndMapRemarkItem _item = null;
            for (int i = 0; i < _m_lMapBattleRemarkList.Count; i++)
            {
                _item = _m_lMapBattleRemarkList[i];
                if (_item == null)
                {
                    continue;
                }
                _item.resetWnd();
            }
        }
        this._m_bZoonIn = false;
        this._m_bIsOpenFaceWnd = false;
        if (_m_wRaceFaceToggle != null)
        {
            _m_wRaceFaceToggle.resetWnd();
        }
    }
    protected override void _onShowWnd()
    {
        if (_m_wBattleMiniMap != null)
        {
            _m_wBattleMiniMap.showWnd();
        }
        // Each show starts with the face panel marked closed.
        _setIsOpenFaceWnd(false);
    }
    protected override void _onWndInitDone()
    {

        // Nothing is built until the window object exists.
        if (null == wnd)
            return;

        if (null != wnd.miniMap)
        {
            this._m_wBattleMiniMap = new WCGGGUIWndBattleMiniMap(wnd.miniMap);
            this._m_wBattleMiniMap.onClickMiniMapWnd += this._onClickMiniMapWnd;
        }

        // The list survives discard, since it is only cleared there, so it is created once.
        if (this._m_lMapBattleRemarkList == null)
            this._m_lMapBattleRemarkList = new List<WCGGGUIWndMapRemarkItem>();

        if (wnd.monoMapRemarkList != null)
        {
            WCGGGUIMonoMapRemarkItem _ggMono = null;
            for (int i = 0; i < wnd.monoMapRemarkList.Count; i++)
            {
                _ggMono = wnd.monoMapRemarkList[i];
                // Null entries are skipped, and remarks the battle manager disables are hidden and
                // skipped.
                if (_ggMono == null || !_AWCGGStageBattle.instance.BattleMgr.judgeRemarkEnable(_ggMono.remarkType))
                { 
                    //如果信标按钮隐藏则不做任何处理
                    if (_ggMono != null)
                        ALUGUICommon.setGameObjDisable(_ggMono.gameObject);
                    continue;
                }
                WCGGGUIWndMapRemarkItem _tmpRemarkItem = new WCGGGUIWndMapRemarkItem(_ggMono);
                // The SCALE remark becomes the zoom toggle rather than a beacon.
                if (_tmpRemarkItem.wnd.remarkType == EWCGMapRemark.SCALE)
                {//缩放按钮
                    this._m_wScaleBtn = _tmpRemarkItem;

                    _tmpRemarkItem.clickDelegate += this._onClickScaleBtn;  
                }
                else
                {
                    // Beacons are kept only for teams with more than one real member. With a
                    // RealTeamMemberNum of 1, every beacon button is hidden and the list stays
                    // empty.
                    if(_AWCGGStageBattle.instance.BattleMgr.SelfTeam.campInfo.RealTeamMemberNum > 1)
                    {
                        this._m_lMapBattleRemarkList.Add(_tmpRemarkItem);

                        //信标注入单击回调函数
                        _tmpRemarkItem.clickDelegate += this._onClickMiniMapBattleRemarkButton; 
                    }
                    else
                    {
                        _tmpRemarkItem.hideWnd();
                    }
                }
            }
        }
        // Init ends zoomed out, with the scale button deselected.
        resetScale(); 

		// The remark area is shown only when the logged-in account is a player in this battle and
		// the battle is not a replay.
		ALUGUICommon.setGameObjEnable(wnd.allRemarkGo , _AWCGGStageBattle.instance.BattleMgr.BattleInfo.isSelfBattlePlayer(WCGSingleton<LANRARIAAccountMgr>.instance.UID) && !_AWCGGStageBattle.instance.IsReplay);
    }
    #endregion


    //外部接口
    #region 
    /// <summary>
    /// 重置微缩地图上所有信标按钮状态
    /// </summary>
    public void resetScale()
    {
        // Sets the zoomed-out state instead of toggling it, and the voice bar is shown again.
        this._m_bZoonIn = false;
        if (this._m_wBattleMiniMap != null)
        {
            this._m_wBattleMiniMap.setScale(this._m_bZoonIn);
        }
        this._m_wScaleBtn.setSelected(this._m_bZoonIn);

        if (WCGGGUIWndBattleVoiceBar.instance != null)
            WCGGGUIWndBattleVoiceBar.instance.showWnd();
    }

    public void RefreshMinimaRotation()
    {
        if (this._m_wBattleMiniMap != null)
        {
            this._m_wBattleMiniMap.RotationMiniMapWnd();
        }
    }
    
    public void SetBattleMiniMapVisualBoxPosV3(Vector3 _pos)
    {
        if (_m_wBattleMiniMap != null)
            _m_wBattleMiniMap.SetBattleMiniMapVisualBoxPosV3(_pos);
    }
    
    public void setBattleMiniMapVisualBoxScale(float _scale)
    {
        if (_m_wBattleMiniMap != null)
            _m_wBattleMiniMap.setBattleMiniMapVisualBoxScale(_scale);
      
    }
    #endregion

    #region 内部功能
    /// <summary>
    /// 缩放按钮所选响应
    /// </summary>
    private void _onClickScaleBtn(WCGGGUIWndMapRemarkItem _remarkItem, bool _switchOpState, bool _zoonIn)
    {
        if (_remarkItem == null)
            return;

        this._autoScaleMiniMap(true);

        // _autoScaleMiniMap has already flipped the flag, so this branch runs when the click
        // zoomed out; the selected remark is then dropped.
        if (!this._m_bZoonIn)
        {//如果是手动缩小恢复正常画面则清空之前选择的信标按钮
            if (this._m_wSelectBattleRemark != null)
            {
                this._m_wSelectBattleRemark.setSelected(false);
                this._m_wSelectBattleRemark = null;
            }
        }
    }

    /// <summary>
    /// 切换小地图的放大缩小状态
    /// </summary>
    private void _autoScaleMiniMap(bool _isClick)
    {
        // Toggles instead of setting, so callers that need a given state check _m_bZoonIn before
        // calling.
        this._m_bZoonIn = !this._m_bZoonIn;

        if (this._m_wBattleMiniMap != null)
        { 
            this._m_wBattleMiniMap.setScale(this._m_bZoonIn);
        }

        if (WCGGGUIWndBattleVoiceBar.instance != null)
        {
            // The voice bar is hidden while zoomed in and shown while zoomed out.
            if (this._m_bZoonIn)
                WCGGGUIWndBattleVoiceBar.instance.hideWnd();
            else
                WCGGGUIWndBattleVoiceBar.instance.showWnd();
        }

        this._m_wScaleBtn.setSelected(this._m_bZoonIn);
    }

    /// <summary>
    /// 设置界面表情开关
    /// </summary>
    private void _setIsOpenFaceWnd(bool _isOn)
    {
        // Returns early when the state is unchanged, so the toggle is touched only on a real
        // change.
        if (_m_bIsOpenFaceWnd == _isOn)
            return;
        _m_bIsOpenFaceWnd = _isOn;
        if (_m_wRaceFaceToggle != null)
        {
            _m_wRaceFaceToggle.setSelected(_m_bIsOpenFaceWnd);
        }
    }
    #endregion

    #region //信标方法 内部API
    /// <summary>
    /// 取消选择小地图信标按钮
    /// </summary>
    public void cancelClickBattleRemarkButton(bool _fixZoonIn)
    {
        // Zooming out is optional. The selection is always cleared, and the stage returns to a
        // NormalStageOp.
        if (_fixZoonIn)
            this.resetScale();
        this.clearSelectMiniMapRemark();
        _AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
    }
    /// <summary>
    /// 小地图点击回调函数
    /// </summary>
    protected void _onClickMiniMapBattleRemarkButton(WCGGGUIWndMapRemarkItem _remarkItem, bool _switchOpState, bool _SwitchZoonInState)
    {
        if (_remarkItem == null)
            return;
        // Zooms in only when asked to and only when not already zoomed in, because
        // _autoScaleMiniMap toggles.
        if(_SwitchZoonInState && !this._m_bZoonIn)
            this._autoScaleMiniMap(false);

        if (this._m_wSelectBattleRemark != null)
        {//如果已经有选中的信标
            this._m_wSelectBattleRemark.setSelected(false);
            // Clicking the selected remark again deselects it, and clicking another one moves the
            // selection. With A selected, clicking B leaves B selected; clicking A again leaves
            // none.
            this._m_wSelectBattleRemark = this._m_wSelectBattleRemark == _remarkItem ? null : _remarkItem;
        }
        else
        {
            this._m_wSelectBattleRemark = _remarkItem;
        }
        if (this._m_wSelectBattleRemark != null)
        {//如果选中了一个信标
            //切换操作状态
            if (_switchOpState)
            {
                UseBattleRemarkStageOp _useOp = new UseBattleRemarkStageOp(this._m_wSelectBattleRemark.BattleRemark);
                _AWCGGStageBattle.instance.SetOperationState(_useOp);

                WCGGGUIWndUseMarkOpBar.instance.setCurrentUseBattleRemarkObj(this._m_wSelectBattleRemark);
                WCGGGUIWndUseMarkOpBar.instance.showWnd();
                WCGGGUIWndUseMarkOpBar.instance.showOp();
                WCGGGUIWndUseMarkOpBar.instance.refreshIcon();
            }
            this._m_wSelectBattleRemark.setSelected(true);
        }
        else
        {
            // Deselecting leaves the map zoomed out.
            this.resetScale();
        }
    }
    /// <summary>
    /// 拖动点击小地图
    /// </summary>
    public void onDragClickMiniMapWithV3(Vector3 _worldPos)
    {
        // Needs a mini map and a selected remark that has a window.
        if (this._m_wBattleMiniMap == null || this._m_wSelectBattleRemark == null || this._m_wSelectBattleRemark.wnd == null)
        {
            return;
        }
        if (this.IsReadyMiniMapRemark)
        {
            // World x and z are cast to int, which truncates toward zero: (12.7, 0, -3.4) gives x
            // 12 and z -3.
            WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(
                new MiniMapRemarkPlayerOp(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, (int)_worldPos.x, (int)_worldPos.z, this._m_wSelectBattleRemark.wnd.remarkType));
        }
    }
    /// <summary>
    /// 拖动完成后点击小地图
    /// </summary>
    public void onDragClickMiniMapWithV2(Vector2 _position)
    {
        // The drop is handled as a normal mini map click. Then the drag marker is shrunk to zero
        // scale, the drag-cancel view is cleared and the stage returns to a NormalStageOp.
        this._onClickMiniMapWnd(_position);
        if (_m_wBattleMiniMap != null)
        {
            _m_wBattleMiniMap.setDragRemarkShowGoScale(0.0f);
        }
        WCGGGUIWndBattleDragCancel.instance.chgViewType(DragCancelType.NONE);
        _AWCGGStageBattle.instance.SetOperationState(new NormalStageOp());
    }
    /// <summary>
    /// 小地图点击回调函数
    /// </summary>
    private void _onClickMiniMapWnd(Vector2 _position)
    {
        if (this._m_wBattleMiniMap == null)
        {
            return;
        }
        if (this.IsReadyMiniMapRemark)
        {
            // The world position is read before resetScale changes the mini map scale.
            Vector3 _worldPos = this._m_wBattleMiniMap.getBattleReamrkWorldPos(_position);

            this.resetScale();

            WCGSingleton<WCGPlayerOperationMgr>.instance.AddOperation(
                new MiniMapRemarkPlayerOp(_AWCGGStageBattle.instance.BattleMgr.SelfTeam, (int)_worldPos.x, (int)_worldPos.z, this._m_wSelectBattleRemark.wnd.remarkType));
        }
        else
        {
            // Without a ready remark, the click goes to switchMiniMapView instead.
            this._m_wBattleMiniMap.switchMiniMapView(_position,true);
        }
    }

    /// <summary>
    /// 从小地图上清除信标(选中状态)
    /// </summary>
    public void clearSelectMiniMapRemark()
    {
        // Also clears the use-mark bar's current remark and hides its op panel, but leaves zoom
        // and stage state alone.
        if (this._m_wSelectBattleRemark != null)
        {
            this._m_wSelectBattleRemark.setSelected(false);
        }
        this._m_wSelectBattleRemark = null;
        WCGGGUIWndUseMarkOpBar.instance.setCurrentUseBattleRemarkObj(null);
        WCGGGUIWndUseMarkOpBar.instance.hideOp();
    }
    /// <summary>
    /// 为信标按钮组合函数
    /// </summary>
    public void combinDragMarkEnd(Action<Vector2, WCGGGUIWndMapRemarkItem> _action)
    {
        // Only beacons in the list get the handler; the scale button and hidden beacons are not in
        // it. Calling this twice adds the handler twice.
        if (this._m_lMapBattleRemarkList == null)
            return; 
        WCGGGUIWndMapRemarkItem _item = null;
        for (int i = 0; i < _m_lMapBattleRemarkList.Count; i++)
        {
            _item = _m_lMapBattleRemarkList[i];
            if (_item == null)
            {
                continue;
            }
            _item.DragMarkEnd += _action;
        }
    }
    /// <summary>
    /// 移除信标按钮组合
    /// </summary>
    public void disCombinDragMarkEnd(Action<Vector2, WCGGGUIWndMapRemarkItem> _action)
    {
        if (this._m_lMapBattleRemarkList == null)
            return;
        WCGGGUIWndMapRemarkItem _item = null;
        for (int i = 0; i < _m_lMapBattleRemarkList.Count; i++)
        {
            _item = _m_lMapBattleRemarkList[i];
            if (_item == null)
            {
                continue;
            }
            // Removing a handler that was never added leaves a C# delegate unchanged.
            _item.DragMarkEnd -= _action;
        }
    }


    public void dragInMap(bool _isDragIn)
    {
        // Range tags are shown only while the drag is outside the map, and the op panel is hidden
        // while it is inside.
        WCGSingleton<WCGUseMark>.instance.rangTagShowDeal(!_isDragIn);
        if (_isDragIn)
        {
            WCGGGUIWndUseMarkOpBar.instance.hideOp();
        }
        else
        {
            WCGGGUIWndUseMarkOpBar.instance.showWnd();
            WCGGGUIWndUseMarkOpBar.instance.showOp();
        }

		// onBattleSetCancelRecShow is invoked only if set, with true when the drag is outside the
		// map.
		if(_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow!=null)
			_ATWCGBasicUIScene<WCGGUISceneBattle>.instance.onBattleSetCancelRecShow(!_isDragIn);
    }
    #endregion
}
