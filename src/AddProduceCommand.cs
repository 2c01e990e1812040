/*
 * Command that raises a team's production count for one card unit and pays that unit's production
 * cost for the added count. Do resolves the team by group id and the card produce entry by actor
 * id. It checks that produce_cost is affordable for _m_num, removes it, then adds the count to the
 * card manager. The 16-byte buffer holds group id, actor id and count, in that order.
 */
using UnityEngine;

public class AddProduceCommand : _ABasicCommand
{
	private int _m_iGroupId;
	private long _m_lActorId;
	private int _m_num;

	public AddProduceCommand(long _startTimeMS, int _groupId, long _actor, int _num) : base(_startTimeMS)
	{
		_m_iGroupId = _groupId;
		_m_lActorId = _actor;
		_m_num = _num;
	}

	public AddProduceCommand(long _startTimeMS, byte[] _buff) : base(_startTimeMS)
	{
		PelneVia.ALProtocolBuf alProtocolBuf = new PelneVia.ALProtocolBuf(_buff);
		_m_iGroupId = alProtocolBuf.getInt();
		_m_lActorId = alProtocolBuf.getLong();
		_m_num = alProtocolBuf.getInt();
	}

	public override EWCGCommandType CommandType
	{
		get { return EWCGCommandType.ADD_PRODUCE; }
	}

	public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
	{
		// A zero or negative count is ignored, so a count of 0 never reaches Enough or
		// RemoveResources.
		if (_m_num <= 0)
			return;

		WCGBattleTeam team = _mgr.GetTeam(_m_iGroupId);
		if (team == null)
			return;

		WCGActorCardMgr.CardProduce cardProduce = team.CardMgr.GetProduce(_m_lActorId);             //生产出来的单位
		if (cardProduce == null)
			return;

		//检查资源
		if(!team.ResourceMgr.Enough(cardProduce.ActorLevel.produce_cost, _m_num))
		{
			if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug) {
				Debug.LogError("Add Produce with not enough resource!");
			}
			return;
		}

        // The cost list and the count passed here match those given to Enough, so the charge
        // matches what was checked; AddProduce runs only after it.
        team.ResourceMgr.RemoveResources(cardProduce.ActorLevel.produce_cost, _m_num, _timeLineMS);
        if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug)
        {
            StringLog.AddLog(_timeLineMS, string.Format("增加生产单位 单位id:{0}  增加数量:{1}", _m_lActorId, _m_num));
        }
		team.CardMgr.AddProduce(_m_lActorId, _m_num);
	}

	public override byte[] toByteBuff()
	{
		var buff = PelneVia.ALProtocolBuf.allocate(4 + 8 + 4);
		buff.putInt(_m_iGroupId);
		buff.putLong(_m_lActorId);
		buff.putInt(_m_num);
		return buff.getBuf();
	}
}
