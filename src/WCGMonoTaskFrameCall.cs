/// <summary>
/// Runs an action once per frame until it is discarded: makeFrameTask registers the task, and each
/// deal invokes the action and queues this task again for the next frame. discard clears the flag
/// and the action, which ends the cycle.
/// </summary>
public class WCGMonoTaskFrameCall: GarvaFen._IALBaseMonoTask
{
	System.Action _m_dAction;
	bool _m_bIsEnable;

	public WCGMonoTaskFrameCall(System.Action _action) {
		_m_dAction   = _action;
		_m_bIsEnable = true;
	}

	public static WCGMonoTaskFrameCall makeFrameTask(System.Action _action) {

		if (_action == null) {
			return null;
		}

		var ret = new WCGMonoTaskFrameCall(_action);
		GarvaFen.ALMonoTaskMgr.instance.addMonoTask(ret);
		return ret;
	}

	public void discard ()
	{
		_m_bIsEnable = false;
		_m_dAction   = null;
	}

	public void deal ()
	{
		if (false == _m_bIsEnable) {
			return;
		}
		if (_m_dAction != null) {
			_m_dAction();
		}

		GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
	}
}
