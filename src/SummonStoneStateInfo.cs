/*
 * Holds one summon stone slot's server data and derives from it the slot's state, remaining unlock
 * seconds and instant-open cost. SetData loads the stone id, its reference row, the paused seconds
 * left and the server start time. GetState picks a state by whether unlocking has started, which
 * means a start time of zero or more. The cost and time helpers then branch on that state.
 */
using GarvaFen;

public class SummonStoneStateInfo
{
	int pos;									// 位置		从0开始计数
	int summonStoneId;							// 召唤石的ID，等于0表示空
	WCGSummonRefObj _m_srSummonRef;				// 宝石信息
	int serverBeginTimeS;						// 开始解封时间
	int pauseLeftSec;							// 暂停时剩余时间（解封状态与解封完成时没有使用此字段）

	public SummonStoneStateInfo(int _pos)
	{
		pos = _pos;
		summonStoneId = 0;
		_m_srSummonRef = null;
		// A negative start time means unlocking has not begun or is paused; GetState and
		// GetRemainUnlockingCD test for it.
		serverBeginTimeS = -1;
		pauseLeftSec = 0;
	}

	public int Pos
	{
		get {return pos;}
	}
	public int SummonStoneId
	{
		get {return summonStoneId;}
	}

	public WCGSummonRefObj summonRef
	{
		get {return _m_srSummonRef;}
	}

	// 获得状态信息
	public EWCGSummonStoneState GetState()
	{
		if (_m_srSummonRef == null)
		{
			return EWCGSummonStoneState.EMPTY;
		}
		// 未开始解封或暂停中
		if (serverBeginTimeS < 0)
		{
			// 时间用完了
			if (pauseLeftSec <= 0)
			{
				return EWCGSummonStoneState.WAIT_OPEN;
			}
			// 暂停
			if (pauseLeftSec != _m_srSummonRef.unlock_times)
			{
				return EWCGSummonStoneState.PAUSE;
			}
			// 等待解封
			return EWCGSummonStoneState.WAIT_UNLOCK;
		}
		else
		{
			if (GetRemainUnlockingCD() <= 0)
			{
				// 解封已完成
				return EWCGSummonStoneState.WAIT_OPEN;
			}
			else
			{
				// 解封中
				return EWCGSummonStoneState.UNLOCKING;
			}
		}
	}

	/// <summary>
	/// Gets the remain unlocking CD. 获得服务器计算的剩余时间都是秒
	/// </summary>
	/// <returns>The remain unlocking CD.</returns>
	public long GetRemainUnlockingCD()
	{
		// 未开始解封或暂停中
		if (serverBeginTimeS < 0)
		{
			return pauseLeftSec;
		}
		else
		{
			// Divided by 1000 to match the seconds unit of the start time.
			long curTime = WCGFpsAndPingMgr.instance.serverTimeTag / 1000;

			// Example: started at 1000 s with 600 s left and now 1300 s gives 300; once past the
			// end it is clamped to 0.
			long remainTime = serverBeginTimeS + pauseLeftSec - curTime;	// 剩余时间
			if (remainTime < 0)
			{
				remainTime = 0;
			}
			return remainTime;
		}
	}
	/// <summary>
	/// Gets the A key open cost number.
	/// </summary>
	/// <returns>The A key open cost number.</returns>
	public int GetAKeyOpenCostNum()
	{
		EWCGSummonStoneState state = GetState();

		if (state == EWCGSummonStoneState.EMPTY)
		{
			// -1 marks an empty slot, while 0 means the stone can already be opened for free.
			return -1;
		}
		if (state == EWCGSummonStoneState.WAIT_OPEN)
		{
			return 0;
		}

		int remainMinute = 0;
		if (state == EWCGSummonStoneState.WAIT_UNLOCK)
		{
			WCGSummonRefObj SummonRef = WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef(summonStoneId);
			if (SummonRef == null)
			{
				return 0;
			}
			// WAIT_UNLOCK uses the full configured time, rounded up to whole minutes, so 3601 s
			// gives 61.
			remainMinute = UnityEngine.Mathf.CeilToInt(SummonRef.unlock_times / 60.0f);
		}
		else if (state == EWCGSummonStoneState.UNLOCKING || state == EWCGSummonStoneState.PAUSE)
		{
			remainMinute = UnityEngine.Mathf.CeilToInt(GetRemainUnlockingCD() / 60.0f);
			if (remainMinute < 0)
			{
				remainMinute = 0;
			}
		}
		// Minutes times the per-minute cost, rounded up; 61 minutes at 1.5 gives 92.
		return UnityEngine.Mathf.CeilToInt(remainMinute * WCGSingleton<SummonStoneMgr>.instance.PerMinuteUnlcokCost);
	}
	
	//拿到忽视状态影响开启所需时间
	public int getUnlockTimeIgnoreState()
	{
		EWCGSummonStoneState state = GetState();
		int _time = 0;
		
		if(state == EWCGSummonStoneState.EMPTY)
		{
		}
		else if (state == EWCGSummonStoneState.UNLOCKING || state == EWCGSummonStoneState.PAUSE)
		{
			_time = UnityEngine.Mathf.CeilToInt(GetRemainUnlockingCD());
			if (_time < 0)
			{
				_time = 0;
			}
		}
		else
		{
			if (_m_srSummonRef == null)
			{
				_time = 0;
			}
			else
			{
				// Both WAIT_UNLOCK and WAIT_OPEN land here, so a finished stone still reports its
				// full configured time.
				_time = UnityEngine.Mathf.CeilToInt(_m_srSummonRef.unlock_times);
			}
		}

		return _time;
	}

	/// <summary>
	/// Sets the data. 通过网络获得的数据
	/// </summary>
	/// <param name="_info">Info.</param>
	public void SetData(Common.ZALSALIO_SummonInfo _info)
	{
		// A null info leaves the previous data as it was.
		if (_info == null)
		{
			return ;
		}

		summonStoneId = (int)_info.getSummonId();
		// If no row is found, GetState reports this slot as EMPTY.
		_m_srSummonRef = WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef (summonStoneId);

		pauseLeftSec = _info.getPauseLeftSec();
		serverBeginTimeS = _info.getBeginUnlockTimeS();
	}
}
