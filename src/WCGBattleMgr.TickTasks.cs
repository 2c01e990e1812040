/// <summary>
/// Runs a battle's logic tick, frame tick and audio refresh as tasks that schedule themselves
/// again, each bound to the battle serial number given at construction. Each task compares that
/// number with the manager's current battleSerialize before and after its work, and stops
/// rescheduling once they differ, so tasks from a replaced battle end on their own.
/// WCGBattleTickTask can run as a blocking loop in threadFunc, sleeping for the delay the tick
/// returns, or once per frame through deal. Tick exceptions are sent as a client log when a
/// listener exists and are then routed to the stage's onTimeLineError. WCGBattleSCVersion holds
/// four static version numbers.
/// </summary>
public class WCGBattleTickTask : GarvaFen._IALBaseMonoTask {
	
	private WCGBattleMgr _m_bmBattleMgr;
	private int _m_iBattleSerialize;
	
	public WCGBattleTickTask(WCGBattleMgr _battleMgr, int _battleSerialize) {
		_m_bmBattleMgr = _battleMgr;
		_m_iBattleSerialize = _battleSerialize;
	}
	
	public int battleSerialize { get { return _m_iBattleSerialize; } }
	
	public void threadFunc() {
		int sleepTimeMs = 0;
		while (true) {
			
			// Blocks until the manager signals; the serial check below comes after waking because
			// the battle may have been replaced during the wait.
			_m_bmBattleMgr._waitThreadSingle();
			
			if (_m_iBattleSerialize != _m_bmBattleMgr.battleSerialize) {
				return;
			}
			
			try {
				sleepTimeMs = _m_bmBattleMgr._t_battleTick(_m_iBattleSerialize);
			} catch (System.Exception _e) {
				if (WCGGSClientListener.instance != null) {
					string exp_msg = _e.Message + "\n" + _e.StackTrace;
					WCGGSClientListener.sendMsg(WCGGSWriter_011_ClientDataOp.make_003_ReqSaveClientLog(exp_msg));
				}

				WCGCommonActionMonoTask.dealAction(_AWCGGStageBattle.instance.onTimeLineError);
			}
			
			// Floors the delay at 10 ms, so a tick that returns 0 or less still waits 10 ms; after
			// an exception the previous loop's delay is reused.
			if (sleepTimeMs < 10) {
				sleepTimeMs = 10;
			}
			
			if (_m_iBattleSerialize != _m_bmBattleMgr.battleSerialize) {
				return;
			}
			
			System.Threading.Thread.Sleep(sleepTimeMs);
		}
	}
	
	public void deal() {
		if (_m_iBattleSerialize != _m_bmBattleMgr.battleSerialize) {
			return;
		}
		
		try {
			// The returned delay is ignored here; the task simply runs again on the next frame.
			_m_bmBattleMgr._t_battleTick(_m_iBattleSerialize);
		} catch (System.Exception _e) {
			if (WCGGSClientListener.instance != null) {
				string exp_msg = _e.Message + "\n" + _e.StackTrace;
				WCGGSClientListener.sendMsg(WCGGSWriter_011_ClientDataOp.make_003_ReqSaveClientLog(exp_msg));
			}

			WCGCommonActionMonoTask.dealAction(_AWCGGStageBattle.instance.onTimeLineError);
		}
		
		if (_m_iBattleSerialize != _m_bmBattleMgr.battleSerialize) {
			return;
		}
		
		GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
	}
}

public class WCGBattleFrameTickTask : GarvaFen._IALBaseMonoTask {
	
	private WCGBattleMgr _m_bmBattleMgr;
	private int _m_iBattleSerialize;
	
	public WCGBattleFrameTickTask(WCGBattleMgr _battleMgr, int _battleSerialize) {
		_m_bmBattleMgr = _battleMgr;
		_m_iBattleSerialize = _battleSerialize;
	}
	
	public void deal() {
		if (_m_iBattleSerialize != _m_bmBattleMgr.battleSerialize) {
			return;
		}
		
		try {
			// Before the battle starts the frame tick is skipped, but the task still reschedules
			// itself each frame.
			if (_m_bmBattleMgr.isBattleStart) {
				_m_bmBattleMgr.battleFrameTick();
			}
		} catch (System.Exception _e) {
			UnityEngine.Debug.LogException(_e);
		}
		
		if (_m_iBattleSerialize != _m_bmBattleMgr.battleSerialize) {
			return;
		}
		
		GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
	}
}

public class WCGBattleAudioTickTask : GarvaFen._IALBaseMonoTask {
	
	private WCGBattleMgr _m_bmBattleMgr;
	private int _m_iBattleSerialize;
	
	public WCGBattleAudioTickTask(WCGBattleMgr _battleMgr, int _battleSerialize) {
		_m_bmBattleMgr = _battleMgr;
		_m_iBattleSerialize = _battleSerialize;
	}
	
	public void deal() {
		if (_m_iBattleSerialize != _m_bmBattleMgr.battleSerialize) {
			return;
		}
		
		WCGBattlePlayAudioMgr.instance.RefreshPlayingWithScreen();
		
		// Requeued with a 0.1 delay instead of next frame, so audio refresh runs less often than
		// the frame tick.
		GarvaFen.ALMonoTaskMgr.instance.addMonoTask((GarvaFen._IALBaseMonoTask)this, 0.1f);
	}
}

public class WCGBattleSCVersion {
	public static int main = 1;
	public static int sub = 0;
	public static int patch = 0;
	public static int build = 10;
}
