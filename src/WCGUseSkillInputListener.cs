/// <summary>
/// Splits single-finger input between dragging a skill and panning the battle camera. A
/// single-touch press records the camera start and checks whether it landed on the skill object.
/// Drags then move the skill or pan the camera. Pinches rescale the camera and refresh the skill.
/// </summary>
public class WCGUseSkillInputListener : _AWCGInput {

	/// <summary>
	/// True only when the last single-touch press hit WCGUseSkill's SkillGo; drag end does not
	/// clear it, only the next press.
	/// </summary>
	private bool 			_m_bPressSkill;
	
	public WCGUseSkillInputListener() : base()
	{
		
	}
	public override void Update(){}
	
	/// <summary>
	/// 当输入端开始检测到输入源状态发生改变时，此函数会被自动贯调用
	/// </summary>
	/// <param name="_go">当前输入的GameObject对象</param>
	/// <param name="_press">完整输入动作是否完成</param>
	/// <param name="_touchInfo">对应的触点信息</param>
	public override void OnPress(UnityEngine.GameObject _go,bool _press,WCGTouchInfo _touchInfo)
	{
		//检查按下的点的数量
		if(WCGSingleton<WCGNewInputListener>.instance.touchCount != 1)
			return ;
		//记录点击
		WCGTouchInfo touch = WCGSingleton<WCGNewInputListener>.instance.getFirstPressTouchInfo();
		if(touch != null)
		{
			WCGSingleton<WCGBattleCameraControl>.instance.RecordBegin(touch.curPos,touch.opSerialize);	
		}
		// _press isn't checked, so this runs for every accepted call.
		WCGSingleton<WCGUseSkill>.instance.AddOpSerialize();
		// With no SkillGo the press can't be a skill press; otherwise it is one when the touch's
		// pressGo is that object.
		if(null == WCGSingleton<WCGUseSkill>.instance.SkillGo)
			_m_bPressSkill = false;
		else
			_m_bPressSkill = _touchInfo.pressGo == WCGSingleton<WCGUseSkill>.instance.SkillGo;
	}
	
	/// <summary>
	/// 当输入端开始检测到输入源拖动开始时，此函数会被自动调用
	/// </summary>
	/// <param name="_go">当前输入的GameObject对象</param>
	/// <param name="_touchInfo">对应的触点信息</param>
	public override void OnDragStart(UnityEngine.GameObject _go, WCGTouchInfo _touchInfo)
	{
		if(_m_bPressSkill)
			WCGSingleton<WCGUseSkill>.instance.StartDragSkill();
	}
	
	/// <summary>
	/// 当输入端正在检测到输入源处于拖动状态时，此函数会被每帧调用
	/// </summary>
	/// <param name="_go">当前输入的GameObject对象</param>
	/// <param name="_delta">由于此参数值为当前帧的拖动方向与拖动距离，改变自身状态时，请注意与本帧之内的检测差异 </param>
	/// <param name="_touchInfo">对应的触点信息</param>
	public override void OnDrag(UnityEngine.GameObject _go, UnityEngine.Vector2 _delta, WCGTouchInfo _touchInfo)
	{
		//检查触控点的个数
		if(WCGSingleton<WCGNewInputListener>.instance.touchCount >= 2)
			return ;
			
		if(_m_bPressSkill)
			WCGSingleton<WCGUseSkill>.instance.dragSkill(_touchInfo.curPos);
		else
		{
			//直接控制摄像机控制
			WCGSingleton<WCGBattleCameraControl>.instance.ChangeMousePos(_touchInfo.curPos,_touchInfo.opSerialize);
		}
	}
	
	/// <summary>
	/// 当输入端停止检测到输入源拖动结束时，此函数会自动调用
	/// </summary>
	/// <param name="_go">当前输入的GameObject对象</param>
	/// <param name="_touchInfo">对应的触点信息</param>
	public override void OnDragEnd(UnityEngine.GameObject _go, WCGTouchInfo _touchInfo)
	{
		if(_m_bPressSkill)
			WCGSingleton<WCGUseSkill>.instance.EndDragSkill();
	}
	
	/// <summary>
	/// 当输入端开始监测到输入源点击操作时，此函数将被调用，此函数将在OnDragEnd之后被执行
	/// </summary>
	/// <param name="_go">当前输入的GameObject对象</param>
	/// <param name="_touchInfo">对应的触点信息</param>
	public override void OnClick(UnityEngine.GameObject _go, WCGTouchInfo _touchInfo)
	{
		
	}
	
	public override void OnHold(UnityEngine.GameObject _go){}
		
	public override void OnScaleChg(float _changeValue)
	{
		// The pinch change is negated for the camera, and the skill display is then refreshed to
		// match the new scale.
		WCGSingleton<WCGBattleCameraControl>.instance.chgCameraScale(-_changeValue);
		WCGSingleton<WCGUseSkill>.instance.RefreshSkill();
	}
	
	public override void OnExit()
	{
		// Leaving input mid-drag ends the skill drag so that it isn't left active.
		if(_m_bPressSkill)
			WCGSingleton<WCGUseSkill>.instance.EndDragSkill();
	}
}
