/// <summary>
/// Swallows input: every override has an empty body, so while this listener gets events, no press,
/// drag, click, hold, pinch or exit has any effect.
/// </summary>
public class WCGLockControllInputListener : _AWCGInput {
	
	public WCGLockControllInputListener() : base()
	{
		
	}
	public override void Update(){}

	public override void OnPress(UnityEngine.GameObject _go,bool _press,WCGTouchInfo _touchInfo){}
		
	public override void OnDragStart(UnityEngine.GameObject _go, WCGTouchInfo _touchInfo)	{}
	
	public override void OnDrag(UnityEngine.GameObject _go, UnityEngine.Vector2 _delta, WCGTouchInfo _touchInfo){}
	
	public override void OnDragEnd(UnityEngine.GameObject _go, WCGTouchInfo _touchInfo){}
	
	public override void OnClick(UnityEngine.GameObject _go, WCGTouchInfo _touchInfo){}
	
	public override void OnHold(UnityEngine.GameObject _go){}

	public override void OnScaleChg(float _changeValue){}
	
	
	public override void OnExit(){}
}
