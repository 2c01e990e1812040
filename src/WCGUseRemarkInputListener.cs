/// <summary>
/// Routes single-finger input between dragging a mark and panning the battle camera. A press
/// records the camera's start point and checks whether the gesture began on the mark's skill
/// object. Later drags go to the mark if it did and to the camera if not. Pinch changes rescale the
/// camera and refresh the mark.
/// </summary>
public class WCGUseRemarkInputListener : _AWCGInput {

	/// <summary>
	/// Set on each single-touch press and read by the drag, drag-end and exit handlers.
	/// </summary>
	private bool 			_m_bPressSkill;
	
	public WCGUseRemarkInputListener() : base()
	{
		
	}
	public override void Update(){}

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
		// Advances the mark's operation serial on every accepted press.
		WCGSingleton<WCGUseMark>.instance.AddOpSerialize();
		
		if(null == WCGSingleton<WCGUseMark>.instance.SkillGo)
			_m_bPressSkill = false;
		else
			_m_bPressSkill = _touchInfo.pressGo == WCGSingleton<WCGUseMark>.instance.SkillGo;
	}
		
	public override void OnDragStart(UnityEngine.GameObject _go, WCGTouchInfo _touchInfo)
	{
		if(_m_bPressSkill)
			WCGSingleton<WCGUseMark>.instance.StartDragSkill();
	}
	
	public override void OnDrag(UnityEngine.GameObject _go, UnityEngine.Vector2 _delta, WCGTouchInfo _touchInfo)
	{
		//检查触控点的个数
		if(WCGSingleton<WCGNewInputListener>.instance.touchCount >= 2)
			return ;
		if(_m_bPressSkill)
			WCGSingleton<WCGUseMark>.instance.dragSkill(_touchInfo.curPos);
		else
		{
			WCGSingleton<WCGBattleCameraControl>.instance.ChangeMousePos(_touchInfo.curPos,_touchInfo.opSerialize);
		}
	}
	
	public override void OnDragEnd(UnityEngine.GameObject _go, WCGTouchInfo _touchInfo)
	{
		if(_m_bPressSkill)
			WCGSingleton<WCGUseMark>.instance.EndDragSkill();
	}
	
	public override void OnClick(UnityEngine.GameObject _go, WCGTouchInfo _touchInfo)
	{
		
	}
	
	public override void OnHold(UnityEngine.GameObject _go){}
		
	public override void OnScaleChg(float _changeValue)
	{
		WCGSingleton<WCGBattleCameraControl>.instance.chgCameraScale(-_changeValue);
		WCGSingleton<WCGUseMark>.instance.RefreshRemark();
	}
	
	public override void OnExit()
	{
		if(_m_bPressSkill)
			WCGSingleton<WCGUseMark>.instance.EndDragSkill();
	}
}
