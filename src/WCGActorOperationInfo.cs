/*
 * Tracks the single timed operation an actor is running, from start through per-tick progress to
 * completion or cancellation. intoOperation or intoShareOperation sets the operation and fires its
 * click triggers, checkEnd advances elapsed milliseconds scaled by the team's OPERATION_PER
 * property, and on completion it notifies the team's task manager, fires delay triggers,
 * dispatches the completion task and, for share operations, moves the actor to the camp's share
 * team. reset clears everything, and toOperationInfo/fromOperationInfo carry elapsed time,
 * operation id and share flag through ZALSALIO_010_002_Iner_ActorOperationInfo.
 */
using ZALSALIO.p010_BattleOp;

public class WCGActorOperationInfo
{
	private WCGActorLogic _m_alActor;

	/// <summary>
	/// Elapsed time of the current operation in milliseconds, compared against delay_time; only
	/// checkEnd advances it.
	/// </summary>
	private long _m_fOperationTime;
	private WCGActorOperation _m_sCurOperation;
	/// <summary>
	/// Separate slot set only by setTempOperation and cleared by reset and fromOperationInfo.
	/// </summary>
	private WCGActorOperation _m_sTempOperation;
	/// <summary>
	/// When set, completing the operation switches the actor to the camp's share team.
	/// </summary>
	private bool _m_bIsShareOp;

	public WCGActorOperationInfo(WCGActorLogic _actor)
	{
		_m_alActor = _actor;
	}

	public bool IsShareOp {
		get {
			return _m_bIsShareOp;
		}
	}

	public bool isOpIng {
		get {
			return _m_sCurOperation != null;
		}
	}
	public WCGActorOperation CurOperation {
		get {
			return _m_sCurOperation;
		}
	}

	public bool isTempOpIng {
		get {
			return _m_sTempOperation != null;
		}
	}
	public WCGActorOperation TempOperation {
		get {
			return _m_sTempOperation;
		}
	}

	public long operationTimeMS {
		get {
			return _m_fOperationTime;
		}
	}

	/// <summary>
	/// Remaining seconds, for example delay_time 3000 with 1200 elapsed gives 1.8.
	/// </summary>
	public float curOperationTimeLeft {
		get {
			if(_m_sCurOperation == null || _m_sCurOperation.delay_time <= 0) {
				return 0;
			}
			return (_m_sCurOperation.delay_time - _m_fOperationTime) / 1000f;
		}
	}

	public float curOperationDealedRate {
		get {
			if(_m_sCurOperation == null) {
				return 0;
			}
			if(_m_sCurOperation.delay_time <= 0) {
				return (_m_fOperationTime % 1000) / 1000;
			}
			// Progress fraction, for example 1200 of 3000 gives 0.4.
			return _m_fOperationTime * 1f / _m_sCurOperation.delay_time;
		}
	}

	public WCGGSpriteIndex icon {
		get {
			if(_m_sCurOperation == null) {
				return null;
			}
			return _m_sCurOperation.icon;
		}
	}

	// 更新操作状态
	public bool checkEnd(long _timeline)
	{
		// Returns true once nothing is running. A delay of 0 finishes by reset alone, since its
		// delay triggers already fired when it started, and a negative delay never ends here, only
		// through cancel.
		if(_m_sCurOperation == null) {
			return true;
		}
		if(_m_sCurOperation.delay_time == 0) {
			reset();
			return true;
		}
		if(_m_sCurOperation.delay_time < 0) {
			return false;
		}
		// Base step of 100 scaled in ten-thousandths, for example OPERATION_PER 2500 gives 100 *
		// 12500 / 10000 = 125 per call.
		_m_fOperationTime += (100L * (10000L + _m_alActor.BelongTeam.GetProperty(EWCGTeamPropertyType.OPERATION_PER)) / 10000L);
		if(_m_fOperationTime >= _m_sCurOperation.delay_time) {//操作完成
			// Completion handlers run before reset, so they still see this operation as current;
			// reset comes last.
			WCGActorOperation _oldOp = _m_sCurOperation;
			_m_alActor.BelongTeam.BattleTaskMgr.onActorOperationComplete(_m_alActor, _m_sCurOperation, _timeline);
			WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(_oldOp.delay_trigger_list, null, _m_alActor, 0, _timeline);
			WCGStageOperationCompleteMonoTask.dealAction(_m_alActor, _oldOp);
			if(IsShareOp) {
				_m_alActor.BelongTeam.BattleMgr.switchActorTeam(_m_alActor, _m_alActor.BelongTeam.campInfo.ShareTeam, 0, _timeline);
			}
			reset();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Replaces any running operation without firing its cancel triggers; passing null only clears
	/// the current operation and leaves the temp slot as it was.
	/// </summary>
	public void intoOperation(WCGActorOperation _operation, long _timeline)
	{
		_m_fOperationTime = 0;
		_m_bIsShareOp = false;
		_m_sCurOperation = _operation;
		if(_operation == null) {
			return;
		}
		WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(_operation.click_trigger_list, null, _m_alActor, 0, _timeline);
		// Operations with no positive delay fire their delay triggers at once.
		if(_operation.delay_time <= 0) {
			WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(_operation.delay_trigger_list, null, _m_alActor, 0, _timeline);
		}
		// 特效由外部管，这步要放在操作触发完成后
		WCGCommonActionMonoTask.dealAction(_onOperationStateChg);
	}

	protected void _onOperationStateChg()
	{
		// Sends nothing if the operation was cleared before this action runs.
		if(_m_alActor == null || _m_sCurOperation == null) {
			return;
		}

		WinMsg.SendMsg(WinMsgType.ON_OPERATION_STATE_CHG, _m_alActor.BelongTeam, _m_alActor, _m_sCurOperation);
	}

	/// <summary>
	/// Same start sequence as intoOperation but marks the share flag and sends no state-change
	/// message.
	/// </summary>
	public void intoShareOperation(WCGActorOperation _operation, long _timeline)
	{
		_m_fOperationTime = 0;
		_m_bIsShareOp = true;
		_m_sCurOperation = _operation;
		if(_operation == null) {
			return;
		}
		WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(_operation.click_trigger_list, null, _m_alActor, 0, _timeline);
		if(_operation.delay_time <= 0) {
			WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(_operation.delay_trigger_list, null, _m_alActor, 0, _timeline);
		}
	}

	// 打断当前操作
	public void cancel(long _timeline)
	{
		if(_m_sCurOperation == null) {
			return;
		}
		// Cancel task and cancel triggers get the still-current operation before reset clears it;
		// this runs whatever the share flag is.
		WCGStageActorOperationCancelMonoTask.dealAction(_m_alActor, _m_sCurOperation);
		WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(_m_sCurOperation.cancel_trigger_list, null, _m_alActor, 0, _timeline);
		reset();
	}

	// 打断共享操作
	public void cancelShareOp(long _timeline)
	{
		if(!IsShareOp) {
			return;
		}
		if(_m_sCurOperation == null) {
			return;
		}
		WCGStageActorOperationCancelMonoTask.dealAction(_m_alActor, _m_sCurOperation);
		WCGSingleton<WCGAITriggerDealerMgr>.instance.dealTrigger(_m_sCurOperation.cancel_trigger_list, null, _m_alActor, 0, _timeline);
		reset();
	}

	public void reset()
	{
		_m_fOperationTime = 0;
		_m_sCurOperation = null;
		_m_sTempOperation = null;
		_m_bIsShareOp = false;
	}

	public void setTempOperation(WCGActorOperation _operation)
	{
		_m_sTempOperation = _operation;
	}

	/// <summary>
	/// Sets the flag only; no triggers or team changes follow.
	/// </summary>
	public void setOperationStateInfo(bool _isShareOp)
	{
		_m_bIsShareOp = _isShareOp;
	}

	public ZALSALIO_010_002_Iner_ActorOperationInfo toOperationInfo()
	{
		ZALSALIO_010_002_Iner_ActorOperationInfo _info = new ZALSALIO_010_002_Iner_ActorOperationInfo();
		_info.setOperationBeginTime(_m_fOperationTime);
		// Id 0 stands for no operation, matching the check in fromOperationInfo.
		_info.setOperationId(_m_sCurOperation != null ? _m_sCurOperation.operationId : 0);
		_info.setIsShareOp(_m_bIsShareOp);
		return _info;
	}

	public void fromOperationInfo(ZALSALIO_010_002_Iner_ActorOperationInfo _info)
	{
		_m_fOperationTime = _info.getOperationBeginTime();
		// The operation is looked up on the actor's ActorLevel, the temp slot is dropped, and no
		// triggers fire on restore.
		_m_sCurOperation = _info.getOperationId() != 0 ? _m_alActor.ActorLevel.GetOperation(_info.getOperationId()) : null;
		_m_bIsShareOp = _info.getIsShareOp();
		_m_sTempOperation = null;
	}
}
