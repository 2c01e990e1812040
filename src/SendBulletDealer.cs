/*
 * Fires bullets at targets picked by the effect's AI target function. It resolves a search actor,
 * a range actor and an optional bullet source from the caster and target, fills a pooled target
 * list, and creates one bullet for each non-null entry. The list goes back to the pool in the
 * finally block.
 */
using System.Collections.Generic;

public class SendBulletDealer : EffectDealer
{
    public SendBulletDealer() : base()
    {

    }

    public override EWCGEffectType effectType
    {
        get
        {
            return EWCGEffectType.SEND_BULLET;
        }
    }

    public override void DealEffect
        (
		WCGBattleMgr _battleMgr,
		WCGActorLogic _caster,
		WCGActorLogic _target,
		WCGActorLogic _effectTarget,
		_AWCGEffectInfo _effectInfo,
		bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep,
		long _timeline
		)
    {
        WCGEffectSendBullet t = _effectInfo as WCGEffectSendBullet;

        // With no bullet reference configured, nothing is fired.
        if (t.bulletRef == null)
        {
            return;
        }

		WCGActorLogic tarActor = WCGBattleCommon.GetTarget(_caster, _target, t.searchTarType);
		if (tarActor == null)
        {
            return;
        }

		// Both the search actor and the range actor must resolve, or nothing is fired.
		WCGActorLogic tarActorRange = WCGBattleCommon.GetTarget(_caster, _target, t.searchRangeTarType);
		if (tarActorRange == null)
		{
			return;
		}


		List<_AWCGAIBasicTarInfo> atList = _battleMgr.popAITarList();
		try
		{
		
			// When targetIsEnable is set, no actor is excluded; otherwise _target is passed as the
			// actor to leave out.
			if (t.targetIsEnable)
			{
				t.aiTarFunc.selectEffectTar(tarActor, tarActorRange, t.tarCount, _timeline, atList, null);
			}
			else
			{//需要把释放者 排除
				t.aiTarFunc.selectEffectTar(tarActor, tarActorRange, t.tarCount, _timeline, atList, _target);
			}

			if (atList == null)
		    {
		        return;
		    }

		    WCGActorLogic bulletSrcActor = WCGBattleCommon.GetTarget(_caster, _target, t.bulletSrcTarType);

		    // Without a resolved source actor, bullets start from the caster's center and the
		    // caster is passed as their source.
		    DLMapPos bulletSrc = (bulletSrcActor == null) ? (_caster.CenterPos) : (bulletSrcActor.CenterPos);
			

		    _AWCGAIBasicTarInfo info = null;
		    for (int index = 0; index < atList.Count; index++)
		    {
		        info = atList[index];


		        if (info == null)
		        {
		            continue;
		        }

		        // Every bullet carries the effect target and shares the same start point.
		        _battleMgr.CreateBullet(t.bulletRef, _effectTarget, info, bulletSrc
					, (bulletSrcActor==null)? _caster: bulletSrcActor, _timeline);


			}
		}
		finally
		{
			_battleMgr.pushBackAITarList(atList);
		}
    }
}
