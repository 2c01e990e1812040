/*
 * Keeps a battle camera's pan offset inside a map rectangle, and turns drag input into panning
 * with inertia and a spring-back into bounds. A logical offset is moved by setPos or MoveDelta,
 * and _calculateRealPos derives the shown offset from it; the registered camera controller reads
 * that shown offset through the getExtraOrigin methods. Drag input goes through RecordBegin, then
 * ChangeMousePos on each move, then onDragEnd, which may queue a per-frame task that glides to a
 * stop and then eases back into the rectangle. Init must run first: it stores the scale bounds,
 * starts a per-frame monitor task and registers with the camera controller. Clear bumps the serial
 * that stops that task and unregisters.
 */
using System;
using UnityEngine;
using GarvaFen;
public class WCGBattleCameraControl : WCGSingleton<WCGBattleCameraControl>, GarvaFen._IALCameraExtraController {
	// 最大拖出量，真实拖出量会稍小于这个数
	protected static float _g_fMaxDragDis = 0;
	// 自动回位的总计时间
	private static float _g_fAutoBackTotalTime = 0.5f;
	// 统计拖拽速度的计时,这个越大滑动物体就越远
	private static float _g_fDragCalTime = 0.2f;
	// 惯性滑动的最大速度
	private static float _g_fMaxVelocitySpeex = 120;
	// 逻辑位置
	private Vector3 _m_vSrcPosDelta;
	// 计算后的真实位置
	private Vector3 _m_vRealPosDelta;
	// 最小比例尺
	int minSize;
	int maxSize;
	/// <summary>
	/// Serial of the press that RecordBegin accepted; ChangeMousePos drops moves that carry any
	/// other serial.
	/// </summary>
	int _m_iPressOpSerialize;
	/// <summary>
	/// 限制表现位置在某个范围
	/// </summary>
	#region
	// 拖拽操作序列,每次出现新的拖拽就更新
	private long _m_lDragSerialize = 1;
	// 用于临时变量
	private float _m_fTmpDelta;
	// 类中的记录参数
	private Vector2 _m_vCenter = new Vector2(Screen.width / 2f, Screen.height / 2f);
	// 速度统计
	private float _m_fVelocitysummation = 0;
	/// <summary>
	/// The two most recent drag samples, kept by _addDragOp as previous and current, from which
	/// _calculateDragSpeed estimates the release speed.
	/// </summary>
	private WCGBattleControlDragInfo _m_lPreDragInfo = new WCGBattleControlDragInfo();
	private WCGBattleControlDragInfo _m_lDragInfo = new WCGBattleControlDragInfo();
	// 拖拽中允许的范围
	private Rect _m_rEnableRect = Rect.zero;


	/// <summary>
	/// One drag sample: the ground-plane movement, the unscaled time it was taken and that frame's
	/// unscaled delta time, so movement divided by dragTime gives a speed.
	/// </summary>
	public class WCGBattleControlDragInfo {
		public Vector3 dragDis;
		public float opTimeTick;
		public float dragTime;
		public WCGBattleControlDragInfo() {
			dragDis = Vector3.zero;
			opTimeTick = 0;
			dragTime = 0;
		}
		public void setValue(Vector3 _dragDis){
			dragDis = _dragDis;
			opTimeTick = Time.unscaledTime;
			dragTime = Time.unscaledDeltaTime;
		}
		/// <summary>
		/// Copies the fields rather than the reference, so the previous sample stays separate from
		/// the current one that is overwritten next.
		/// </summary>
		public void setValue(WCGBattleControlDragInfo _info) {
			dragDis = _info.dragDis;
			opTimeTick = _info.opTimeTick;
			dragTime = _info.dragTime;
		}
	}
	#endregion

	//当开始拖拽时，记录开始拖拽的位置
	Vector3 beginPos;
	//表现位置上真实差值
	Vector3 realDeltaPos;
	//当前位置
	Vector3 curPos;
	//当前屏幕点击射线方向
	Ray curRay;
	//当前滑动向量
	Vector3 delta;
	/// <summary>
	/// Generation counter bumped by Init and Clear; frame monitor tasks compare their own copy
	/// against it and stop once it has moved on.
	/// </summary>
	public long opSerialize {
		get { return _m_iOpSerialize; }
	}

	/// <summary>
	/// Inertia tasks stop as soon as this no longer equals the value they were created with, which
	/// addDragOpSerialize forces.
	/// </summary>
	public long dragOpSerialize {
		get { return _m_lDragSerialize; }
	}
	public bool enable {
		get {
			return true;
		}
	}
	int _m_iOpSerialize = 1;
	int _m_iNeedRefreshFrameIdx;
	/// <summary>
	/// Refresh request flag and the frame it was raised in; frameCheck only acts on the request
	/// from a later frame.
	/// </summary>
	bool _m_bNeedRefreshCameraPos;
	Vector3 _m_vTempReturnValue;

	/// <summary>
	/// 拖动响应事件
	/// </summary>
	public Action onDrag {
		get { return _m_dOnDrag; }
		set { _m_dOnDrag = value; }
	}
	Action _m_dOnDrag = null;

	/// <summary>
	/// 返回额外调整的值，用来解决UGUI摄像机计算误差的问题
	/// </summary>
	/// <returns></returns>
	public Vector3 getExtraFocusPosition() {
		return Vector3.zero;
	}
	/// <summary>
	/// The camera controller reads the shown, clamped offset here, while the non-Origin variants
	/// add no correction.
	/// </summary>
	public Vector3 getExtraOriginFocusPosition() {
		return _m_vRealPosDelta;
	}
	public Vector3 getExtraOriginPosition() {
		return _m_vRealPosDelta;
	}
	public Vector3 getExtraPosition() {
		return Vector3.zero;
	}

	public WCGBattleCameraControl() {
		_m_iNeedRefreshFrameIdx = 0;
		_m_bNeedRefreshCameraPos = false;
	}
	public void addDragOpSerialize() {
		_m_lDragSerialize++;
	}

	/// <summary>
	/// Only the first request in a pending batch stores the frame, so several moves in one frame
	/// give one notification, sent no earlier than the next frame.
	/// </summary>
	protected void _setNeedRefreshCameraPos() {
		if (_m_bNeedRefreshCameraPos) {
			return;
		}
		_m_bNeedRefreshCameraPos = true;
		_m_iNeedRefreshFrameIdx = Time.frameCount;
	}
	/// <summary>
	/// 初始化操作
	/// </summary>
	#region
	public void Init(int _minSize,int _maxSize) {
		minSize = _minSize;
		maxSize = _maxSize;
		_m_vSrcPosDelta = Vector3.zero;
		_m_vRealPosDelta = Vector3.zero;
		// Bumping the serial before queuing makes any monitor task from an earlier Init stop, so
		// only the new one keeps rescheduling itself.
		_m_iOpSerialize++;
		ALMonoTaskMgr.instance.addNextFrameTask(new WCGBattleCameraFrameMonitorTask(_m_iOpSerialize));
		WCGCameraController.instance.regExtraController(this);
	}
	
	public void setCameraMapInfo(Vector3 _focusInitPos, WCGMapRefObj _mapRef) {
		_m_vSrcPosDelta = _focusInitPos;
		_m_vRealPosDelta = _focusInitPos;
		// The allowed area is the rectangle spanned by two corner points given in any order; its x
		// range is world x and its y range holds world z.
		_m_rEnableRect.xMin = Math.Min(_mapRef.Cam_Pos_a.x,_mapRef.Cam_Pos_b.x);
		_m_rEnableRect.xMax = Math.Max(_mapRef.Cam_Pos_a.x, _mapRef.Cam_Pos_b.x);
		_m_rEnableRect.yMin = Math.Min(_mapRef.Cam_Pos_a.z, _mapRef.Cam_Pos_b.z);
		_m_rEnableRect.yMax = Math.Max(_mapRef.Cam_Pos_a.z, _mapRef.Cam_Pos_b.z);
		_setNeedRefreshCameraPos();
	}

	public void Clear() {
		_m_vSrcPosDelta = Vector3.zero;
		_m_vRealPosDelta = Vector3.zero;
		// The serial bump stops the running monitor task on its next turn.
		_m_iOpSerialize++;		
		WCGCameraController.instance.unregExtraController(this);
		_m_dOnDrag = null;
	}
	#endregion

	/// <summary>
	/// WCGBattleCameraFrameMonitorTask的逻辑检测，
	/// </summary>
	public void frameCheck() {
		// Fires the stage and fog updates once per batch of moves, and only after the frame in
		// which the batch started.
		if (_m_bNeedRefreshCameraPos &&
			_m_iNeedRefreshFrameIdx != Time.frameCount) {
			_AWCGGStageBattle.instance.onCameraPosChg();
			WCGCameraController.instance.refreshFogOffset();
			_m_bNeedRefreshCameraPos = false;
		}
	}

	/// <summary>
	/// 直接设置，处理逻辑位置
	/// </summary>
	/// <param name="_pos"></param>
	public void setPos(Vector3 _pos) {
		_m_vSrcPosDelta = _pos;
		_calculateRealPos();
		_setNeedRefreshCameraPos();
	}
	public void setPos(float _x,float _z) {
		// y is set to 0; only x and z are ever clamped.
		_m_vSrcPosDelta = new Vector3(_x,0,_z);
		_calculateRealPos();
		_setNeedRefreshCameraPos();
	}

	/// <summary>
	/// 在Y位置上只能进行差量计算而不能直接计算真实位置，因为每帧都要计算拖拽开始的缩放和结束后的缩放
	/// </summary>
	#region
	/// <summary>
	/// 纯表现的移动，逻辑位置使用setPos
	/// </summary>
	/// <param name="_delta"></param>
	public Vector3 MoveDelta(Vector3 _delta) {
		// Subtracting means a drag delta moves the logical position the opposite way. The return
		// is the shown-minus-logical offset, which is zero while inside the rectangle.
		_m_vSrcPosDelta -= _delta;
		_m_vTempReturnValue = _calculateRealPos();
		_setNeedRefreshCameraPos();
		return _m_vTempReturnValue;
	}


	// 计算，限制拖拽
	protected Vector3 _calculateRealPos() {
		// Clamps x and z independently. With _g_fMaxDragDis at its starting 0 the shown value is
		// pinned to the edge. When it is positive, an overshoot d shows as M*(1 - 1/(d/M + 1)) =
		// M*d/(d+M), which grows with d but stays below M: for M = 10, d = 10 gives 5 and d = 30
		// gives 7.5.
		_m_fTmpDelta = 0;
		if (_m_vSrcPosDelta.x < _m_rEnableRect.xMin) {
			if (_g_fMaxDragDis > 0) {
				_m_fTmpDelta = _g_fMaxDragDis * (1 - 1 / ((_m_rEnableRect.xMin - _m_vSrcPosDelta.x) / _g_fMaxDragDis + 1));
				_m_vRealPosDelta.x = _m_rEnableRect.xMin - _m_fTmpDelta;
			} else {
				_m_vRealPosDelta.x = _m_rEnableRect.xMin;
			}
		} else if (_m_vSrcPosDelta.x > _m_rEnableRect.xMax) {
			if (_g_fMaxDragDis > 0){
				_m_fTmpDelta = _g_fMaxDragDis * (1 - 1 / ((_m_vSrcPosDelta.x - _m_rEnableRect.xMax) / _g_fMaxDragDis + 1));
				_m_vRealPosDelta.x = _m_rEnableRect.xMax + _m_fTmpDelta;
			} else {
				_m_vRealPosDelta.x = _m_rEnableRect.xMax;
			}
		} else {
			_m_vRealPosDelta.x = _m_vSrcPosDelta.x;
		}
		// Same rule as for x, using the rectangle's y range for world z.
		if (_m_vSrcPosDelta.z < _m_rEnableRect.yMin) {
			if (_g_fMaxDragDis > 0){
				_m_fTmpDelta = _g_fMaxDragDis * (1 - 1 / ((_m_rEnableRect.yMin - _m_vSrcPosDelta.z) / _g_fMaxDragDis + 1));
				_m_vRealPosDelta.z = _m_rEnableRect.yMin - _m_fTmpDelta;
			}else {
				_m_vRealPosDelta.z = _m_rEnableRect.yMin;
			}
		} else if (_m_vSrcPosDelta.z > _m_rEnableRect.yMax) {
			if (_g_fMaxDragDis > 0){
				_m_fTmpDelta = _g_fMaxDragDis * (1 - 1 / ((_m_vSrcPosDelta.z - _m_rEnableRect.yMax) / _g_fMaxDragDis + 1));
				_m_vRealPosDelta.z = _m_rEnableRect.yMax + _m_fTmpDelta;
			} else {
				_m_vRealPosDelta.z = _m_rEnableRect.yMax;
			}
		} else {
			_m_vRealPosDelta.z = _m_vSrcPosDelta.z;
		}
		// Zero inside the rectangle; otherwise it points from the logical position back toward the
		// edge.
		return _m_vRealPosDelta - _m_vSrcPosDelta;
	}
	#endregion 
	#region
	// 改变视野中心点
	// _destPos 世界中心点坐标
	public void setViewWorld(Vector3 _destPos) {
		// MoveDelta(-delta) adds delta to the logical position; delta is the ground gap from the
		// current view centre to _destPos plus the current shown-minus-logical offset.
		delta = _destPos - __getCenterPos() + (_m_vRealPosDelta - _m_vSrcPosDelta);
		MoveDelta(-delta);
	}

	// 改变视野中心点位置根据当前画布中的点击位置
	public void setViewWordldByUiPos(Vector2 _destPos) {
		// Same as setViewWorld, with the target found by projecting the screen point onto the
		// ground plane.
		delta = getPos(_destPos) - __getCenterPos() + (_m_vRealPosDelta - _m_vSrcPosDelta);
		MoveDelta(-delta);
	}
	// 平滑移动摄像机到的焦点到指定位置
	public void MoveFocuUniform(Vector3 _tergetPos) {
		// The task interpolates from the centre taken at call time, so the path is fixed even if
		// the view moves meanwhile.
		ALMonoTaskMgr.instance.addMonoTask(new WCGBattleCameraDragSmoothDurationTask(_tergetPos,__getCenterPos()));
	}
	// 获取画布视野为，中心点在世界坐标系中的坐标位置
	public Vector3 getCenterPos() {
		return __getCenterPos();
	}
	// 私有函数是避免子类重定义
	private Vector3 __getCenterPos() {
		// Projects the screen centre onto the y = 0 plane by stepping from the ray origin along
		// the camera forward by origin.y / forward.y. For an origin at y = 20 and forward.y = -0.5
		// that is -40 units along forward, which lands on y = 0.
		Ray _centerRay = WCGCameraController.instance.controlCamera.ScreenPointToRay(_m_vCenter);
		Vector3 _verticalDir = WCGCameraController.instance.controlCamera.transform.forward.normalized;
		Vector3 _p1 = _centerRay.GetPoint(0);
		return _p1 - (_p1.y / _verticalDir.y * _verticalDir);
	}
	/// <summary>
	/// Same ground projection as __getCenterPos, for any screen point.
	/// </summary>
	private Vector3 getPos(Vector2 _screenPos) {
		Ray _centerRay = WCGCameraController.instance.controlCamera.ScreenPointToRay(_screenPos);
		Vector3 _verticalDir = WCGCameraController.instance.controlCamera.transform.forward.normalized;
		Vector3 _p1 = _centerRay.GetPoint(0);
		return _p1 - (_p1.y / _verticalDir.y * _verticalDir);
	}
	#endregion 



	#region 拖拽监测和惯性滑动的实现
	/// <summary>
	/// 拖拽监测的相关函数
	/// </summary>
	#region 
	public void onDragEnd() {
		Vector3 _direction = Vector3.zero;
		// _direction stays zero when the speed check returns 0 early.
		_m_fVelocitysummation = _calculateDragSpeed(ref _direction);
		// 最大速度的计算要除以倒数比例系数
		if(_m_fVelocitysummation > (_g_fMaxVelocitySpeex / WCGCameraController.instance.inverseProportion)) {
			// For example, with inverseProportion 2 the cap is 120 / 2 = 60.
			_m_fVelocitysummation = _g_fMaxVelocitySpeex / WCGCameraController.instance.inverseProportion;
		}
		// Inertia runs for a fling faster than 5, or whenever the logical position is outside the
		// rectangle, so a slow release past an edge still gets the spring-back phase.
		if (_m_fVelocitysummation > 5 ||
			_m_vSrcPosDelta.x < _m_rEnableRect.xMin || _m_vSrcPosDelta.x > _m_rEnableRect.xMax ||
			_m_vSrcPosDelta.z < _m_rEnableRect.yMin || _m_vSrcPosDelta.z > _m_rEnableRect.yMax) {
			// Tagging the task with the current drag serial lets a later addDragOpSerialize cancel
			// it.
			ALMonoTaskMgr.instance.addMonoTask(new WCGBattleCameraDragDurationTask(dragOpSerialize, _m_fVelocitysummation, _direction));
		}
	}

	/// <summary>
	/// Builds one easing controller per axis, index 0 for x and 1 for z, from the logical value to
	/// the nearest edge over _g_fAutoBackTotalTime. An axis already in range eases from its value
	/// to itself, so both are built with the same timing. Returns null when the position is inside.
	/// </summary>
	public ALRealTimeFloatFadeController[] judgeArea() {
		if (_m_vSrcPosDelta.x < _m_rEnableRect.xMin ||
			_m_vSrcPosDelta.x > _m_rEnableRect.xMax ||
			_m_vSrcPosDelta.z < _m_rEnableRect.yMin ||
			_m_vSrcPosDelta.z > _m_rEnableRect.yMax) {
			ALRealTimeFloatFadeController[] _tmpArr = new ALRealTimeFloatFadeController[2];
			if (_m_vSrcPosDelta.x < _m_rEnableRect.xMin) {
				_tmpArr[0] = new ALRealTimeFloatFadeController(_m_vSrcPosDelta.x, _m_rEnableRect.xMin, 0, _g_fAutoBackTotalTime, _g_fAutoBackTotalTime / 2);
			} else if (_m_vSrcPosDelta.x > _m_rEnableRect.xMax) {
				_tmpArr[0] = new ALRealTimeFloatFadeController(_m_vSrcPosDelta.x, _m_rEnableRect.xMax, 0, _g_fAutoBackTotalTime, _g_fAutoBackTotalTime / 2);
			} else {
				_tmpArr[0] = new ALRealTimeFloatFadeController(_m_vSrcPosDelta.x, _m_vSrcPosDelta.x, 0, _g_fAutoBackTotalTime, _g_fAutoBackTotalTime / 2);
			}
			if (_m_vSrcPosDelta.z < _m_rEnableRect.yMin) {
				_tmpArr[1] = new ALRealTimeFloatFadeController(_m_vSrcPosDelta.z, _m_rEnableRect.yMin, 0, _g_fAutoBackTotalTime, _g_fAutoBackTotalTime / 2);
			} else if (_m_vSrcPosDelta.z > _m_rEnableRect.yMax) {
				_tmpArr[1] = new ALRealTimeFloatFadeController(_m_vSrcPosDelta.z, _m_rEnableRect.yMax, 0, _g_fAutoBackTotalTime, _g_fAutoBackTotalTime / 2);
			} else {
				_tmpArr[1] = new ALRealTimeFloatFadeController(_m_vSrcPosDelta.z, _m_vSrcPosDelta.z, 0, _g_fAutoBackTotalTime, _g_fAutoBackTotalTime / 2);
			}
			return _tmpArr;
		}
		return null;
	}
	/// <summary>
	/// 改变鼠标的位置，使拖动表现
	/// </summary>
	/// <param name="_pos"></param>
	public void ChangeMousePos(Vector2 _pos,int _opSerialize) {
		// Moves from an older press are ignored.
		if(_m_iPressOpSerialize != _opSerialize) {
			return;
		}
		// Same ground-plane projection as __getCenterPos.
		curRay = WCGCameraController.instance.controlCamera.ScreenPointToRay(_pos);
		Vector3 _verticalDir = WCGCameraController.instance.controlCamera.transform.forward.normalized;
		Vector3 _p1 = curRay.GetPoint(0);
		curPos = _p1 - (_p1.y / _verticalDir.y * _verticalDir);
		// Measured from the press point shifted by the last shown-minus-logical offset; y is
		// zeroed so that only the pan plane changes.
		delta = curPos - (beginPos + realDeltaPos);
		delta.y = 0;
		// Stored as the reference offset for the next move.
		realDeltaPos = MoveDelta(delta);
		// Recorded for the release-speed estimate.
		_addDragOp(delta);
		if(_m_dOnDrag != null ) {
			_m_dOnDrag();
		}
	}

	/// <summary>
	/// 监测拖动时，记录初始的拖拽位置
	/// </summary>
	/// <param name="_screenPos"></param>
	public void RecordBegin(Vector2 _screenPos, int _opSerialize) {
		curRay = WCGCameraController.instance.controlCamera.ScreenPointToRay(_screenPos);
		Vector3 _verticalDir = WCGCameraController.instance.controlCamera.transform.forward.normalized;
		Vector3 _p1 = curRay.GetPoint(0);
		beginPos = _p1 - (_p1.y / _verticalDir.y * _verticalDir);
		// Reset so that the first move measures from the press point alone.
		realDeltaPos = Vector3.zero;
		_m_iPressOpSerialize = _opSerialize;
		// Both samples are zeroed and stamped now, so a release right after a single move averages
		// that move with a zero sample, which halves its speed.
		_m_lPreDragInfo.setValue(Vector3.zero);
		_m_lDragInfo.setValue(Vector3.zero);
	}

	/// <summary>
	/// Sets an absolute size bounded by the Init range, then pushes the resulting inverseProportion
	/// to the actor and building UI and Proportion to the teammate view sync, which marks the view
	/// as changed.
	/// </summary>
	public void setCameraScale(float _scale) {
		WCGCameraController.instance.setOrthographicSize(_scale, minSize, maxSize);
		// 设置角色身上UI的缩放程度
		_AWCGGStageBattle.instance.BattleMgr.setAllActorTDUIScale(WCGCameraController.instance.inverseProportion);
		WCGGGUIWndBlood.instance.scaleCreateBuildingOpWnd(WCGCameraController.instance.inverseProportion);
		WCGGGUIWndBloodNoOp.instance.scaleWnd(WCGCameraController.instance.inverseProportion);
		WCGBattleTeamMatesPerspectiveMgr.instance.viewScaleChg(WCGCameraController.instance.Proportion);
	}
	
	/// <summary>
	/// Same propagation as setCameraScale, but _scale goes to chgOrthographicSizeScale instead of
	/// setting the size.
	/// </summary>
	public void chgCameraScale(float _scale) {
		WCGCameraController.instance.chgOrthographicSizeScale(_scale, minSize, maxSize);
		// 设置角色身上UI的缩放程度
		_AWCGGStageBattle.instance.BattleMgr.setAllActorTDUIScale(WCGCameraController.instance.inverseProportion);
		WCGGGUIWndBlood.instance.scaleCreateBuildingOpWnd(WCGCameraController.instance.inverseProportion);
		WCGGGUIWndBloodNoOp.instance.scaleWnd(WCGCameraController.instance.inverseProportion);
		WCGBattleTeamMatesPerspectiveMgr.instance.viewScaleChg(WCGCameraController.instance.Proportion);
	}
	#endregion 

	/// <summary>
	/// 记录惯性滑动的速度
	/// </summary>
	#region 
	protected void _addDragOp(Vector3 _deltaPos){
		// Moves the current sample to previous before storing the new movement, keeping a window
		// of two.
		_m_lPreDragInfo.setValue(_m_lDragInfo);
		_m_lDragInfo.setValue(_deltaPos);
	}
	protected float _calculateDragSpeed(ref Vector3 _direction) {
		// If the older sample is more than _g_fDragCalTime (0.2 s) old, the fling counts as
		// stopped.
		if(Time.unscaledTime - _m_lPreDragInfo.opTimeTick > _g_fDragCalTime) {
			return 0;
		}
		float _tmpCurDis = _m_lDragInfo.dragDis.magnitude;
		float _tmpPreDis = _m_lPreDragInfo.dragDis.magnitude;
		// Direction is the sum of both movements, or only the current one when the previous is
		// zero, then normalised.
		_direction = _m_lDragInfo.dragDis;
		if(_tmpPreDis > 0) {
			_direction += _m_lPreDragInfo.dragDis;
		}
		_direction.Normalize();
		// Speed is the mean of each sample's distance over its frame time, with a zero frame time
		// counting as 0. Example: 3 units in 0.02 s and 2 units in 0.02 s give (150 + 100) / 2 =
		// 125.
		return ((_m_lDragInfo.dragTime > 0 ? (_tmpCurDis / _m_lDragInfo.dragTime) : 0) + (_m_lPreDragInfo.dragTime > 0 ? (_tmpPreDis / _m_lPreDragInfo.dragTime) : 0)) * 0.5f;
	}
	#endregion
	#endregion

	/// <summary>
	/// 战斗控制的帧监测事件
	/// </summary>
	#region
	/// <summary>
	/// 战斗控制的帧监测任务
	/// </summary>
	protected class WCGBattleCameraFrameMonitorTask : _IALBaseMonoTask {
		private int _m_iOpSerialize;
		public WCGBattleCameraFrameMonitorTask(int _opSerialize) {
			_m_iOpSerialize = _opSerialize;
		}
		/// <summary>
		/// Stops rescheduling once Init or Clear has changed the serial; otherwise it checks once
		/// and queues itself for the next frame.
		/// </summary>
		public void deal() {
			if (_m_iOpSerialize != WCGBattleCameraControl.instance.opSerialize) {
				return;
			}
			WCGBattleCameraControl.instance.frameCheck();
			ALMonoTaskMgr.instance.addNextFrameTask(this);
		}
	}
	#endregion

	/// <summary>
	/// 拖动结束的惯性滑动逻辑
	/// </summary>
	#region
	/// <summary>
	/// 滑动处理操作
	/// </summary>
	protected class WCGBattleCameraDragDurationTask : _IALBaseMonoTask {
		private long _m_lDragSerialize;
		private float _m_fAccSpeed;
		private float _m_fSrcSpeed;
		private Vector3 _m_vNormalizeSpeed;
		private float _m_fProcessTime;
		//上一个值
		private float _m_fPreDeltaDis;
		//当前值
		private float _m_fDeltaDis;
		// 总时间
		private static float _g_fTotalTime = 0.8f;
		// 回弹控制器
		private ALRealTimeFloatFadeController[] _m_arrAutoBackController;
		public WCGBattleCameraDragDurationTask(long _dragOperation, float _speedValue, Vector3 _speedDic) {
			_m_lDragSerialize = _dragOperation;
			_m_fSrcSpeed = _speedValue;
			_m_vNormalizeSpeed = _speedDic;
			// Deceleration is chosen so that the speed reaches zero exactly at _g_fTotalTime.
			_m_fAccSpeed = _m_fSrcSpeed / _g_fTotalTime;
			_m_fProcessTime = 0.0f;
			_m_fPreDeltaDis = 0.0f;
			_m_fDeltaDis = 0.0f;
			_m_arrAutoBackController = null;
		}
		public void deal() {
			if (_m_lDragSerialize != WCGBattleCameraControl.instance.dragOpSerialize) {
				return;
			}
			_m_fProcessTime += Time.unscaledDeltaTime;
			if (_m_fProcessTime <= _g_fTotalTime && _m_fAccSpeed > 0) {
				// Distance under constant deceleration, s = v0*t - a*t²/2. With v0 = 100, a = 125;
				// at t = 0.4 s the distance is 30, and at 0.8 s it peaks at 40.
				_m_fDeltaDis = _m_fSrcSpeed * _m_fProcessTime - 0.5f * _m_fAccSpeed * _m_fProcessTime * _m_fProcessTime;
				// Only the growth since the last frame is applied, so the frame rate does not
				// change the total distance.
				WCGBattleCameraControl.instance.MoveDelta((_m_fDeltaDis - _m_fPreDeltaDis) * _m_vNormalizeSpeed);
				_m_fPreDeltaDis = _m_fDeltaDis;
			} else {
				// The spring-back controllers are built once, when the glide ends; null means the
				// position is in bounds and the task ends.
				if (_m_arrAutoBackController == null) {
					_m_arrAutoBackController = WCGBattleCameraControl.instance.judgeArea();
					if (_m_arrAutoBackController == null) {
						return;
					}
				}
				WCGBattleCameraControl.instance.setPos(_m_arrAutoBackController[0].curValue, _m_arrAutoBackController[1].curValue);
				// Only the x controller's isDone is checked; both controllers were created with
				// the same duration.
				if (_m_arrAutoBackController[0].isDone) {
					return;
				}
			}
			ALMonoTaskMgr.instance.addNextFrameTask(this);
		}
	}

	/// <summary>
	/// 拖动取小地图的时候视野使用的拖动到位置
	/// </summary>
	protected class WCGBattleCameraDragSmoothDurationTask : _IALBaseMonoTask {
		private Vector3 _m_vTargetVector;
		private float _m_fProcessTime;
		private Vector3 _m_vCenterPos;
		public WCGBattleCameraDragSmoothDurationTask(Vector3 _tergetVector,Vector3 _centerPos) {
			_m_vTargetVector = _tergetVector;
			_m_vCenterPos = _centerPos;
			_m_fProcessTime = 0;
		}
		public void deal() {
			_m_fProcessTime += Time.unscaledDeltaTime;
			// Linear interpolation over 1 s of unscaled time; at 0.25 s the point is a quarter of
			// the way to the target.
			if(_m_fProcessTime < 1f) {
				WCGBattleCameraControl.instance.setViewWorld(_m_vCenterPos + (_m_vTargetVector - _m_vCenterPos) * _m_fProcessTime);
				ALMonoTaskMgr.instance.addNextFrameTask(this);
			} else {
				// Snaps to the exact target, then queues the tutorial step notification.
				WCGBattleCameraControl.instance.setViewWorld(_m_vTargetVector);
				//action视野检测
				ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask( () =>{
					WinMsg.SendMsg(WinMsgType.CONTROL_TUROTIAL_SETP, new object[] { EWCGTutorialTriggerType.MOVE_FOCUS_DONE });
				}));
			}
		}
	}
	#endregion 

}
