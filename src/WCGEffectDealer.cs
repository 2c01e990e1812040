using System;
using System.Collections.Generic;

/// <summary>
/// 效果处理器管理类.
/// </summary>
public class WCGEffectDealerMgr : WCGSingleton<WCGEffectDealerMgr>
{
	/// <summary>
	/// 效果处理器数组.
	/// </summary>
	private EffectDealer[] dealerList;
	
	/// <summary>
	/// 初始化.
	/// </summary>
	public WCGEffectDealerMgr()
	{
		// As with the condition manager, the array is indexed by effect type value, so effect
		// types must be dense from 0.
		int _length = Enum.GetValues(typeof(EWCGEffectType)).Length;
		dealerList = new EffectDealer[_length];

		// 伤害处理器.
		RegDealer(new DamageEffectDealer());
		// 伤害(普通)处理器.
		RegDealer(new DamageNormalDealer());
		// 治疗处理器.
		RegDealer(new HealEffectDealer());
		// 添加Buff处理器.
		RegDealer(new AddBuffDealer());
		// 添加Buff(高级)处理器.
		RegDealer(new AddBuff_S_Dealer());
        // 设置Buff层数.
	    RegDealer(new SetBuffDealer());
		// 特殊伤害处理器
		RegDealer(new DamageSpecialDealer());
		// 加资源处理器
		RegDealer(new AddResourcesDealer());
		// 加共享资源处理器
		RegDealer(new AddShareResourcesDealer());
		// 减资源处理器
		RegDealer(new DelResourcesDealer());
		// 收集资源.
		RegDealer(new CollectResourcesDealer());
		// 收集共享资源.
		RegDealer(new CollectResourcesShareDealer());
		// 设置城市等级.
		RegDealer(new SetCityLevelDealer());
		// 召唤卡牌
		RegDealer(new SummonEffectDeal());
		// 召唤点卡牌
		RegDealer(new SummonPointEffectDeal());
		// 改变卡牌
		RegDealer(new ChgActorEffectDeal());
		// 播放音效
		RegDealer(new PlaySfxDeal());
		// 特殊效果处理器
		RegDealer(new SpecialEffectDealer());
		// 移除类型Buff处理器
		RegDealer(new DelTypeBuffEffectDealer());
		// 移除BuffID处理器
		RegDealer(new DelBuffEffectDealer());
		// 移除Buff类型处理器
		RegDealer(new DelGroupBuffEffectDealer());
		// 增加化狂
        RegDealer(new AddSpDealer());
        // 移除化狂
        RegDealer(new RemoveSpDealer());
        // 打断
        RegDealer(new InterruptDealer());
        // 占领
        RegDealer(new TakeAreaDealer());
        // 移除BUff(不触发buff的移除时机)
        RegDealer(new RmBuffDealer());
        // 移除TYPEBUff(不触发buff的移除时机)
        RegDealer(new RmTBuffDealer());
        // 设置HP
        RegDealer(new SetHPDealer());
        // 设置SP
        RegDealer(new SetSPDealer());
		// 伤害吸收处理器
		RegDealer(new DamageAbsorbDealer());
        // 显示小节点
        RegDealer(new ShowNoticeDealer());
        // 显示小节点(主动方向)
        RegDealer(new ShowSingleNoticeDealer());
        // 执行指定动作
        RegDealer(new UseActionDealer());
        // 创建效果
        RegDealer(new CreateEffectDeal());
        // 触发触发器
        RegDealer(new DoTrigDealer());
        // 设置AI值
        RegDealer(new SetAiValueDealer());
        // 小地图显示标记
        RegDealer(new MinimapNoticeDealer());
        // 设置或取消特殊光效
        RegDealer(new EffectEffectDealer());
        // 单位移动
        RegDealer(new SingleMoveDealer());
        // 单位按照顺时针逆时针绕圈移动
        RegDealer(new RoundMoveDealer());
        // 体验音量的播放
        RegDealer(new SoundPlayDealer());
        // 打击音效
        RegDealer(new HitSoundPlayDealer());
        // 切换背景音乐
        RegDealer(new ChgBackGroundMusicDealer());
        // 赋予卡牌阵营被动技能
        RegDealer(new AddRaceSkillDealer());
        // 共享列表召唤卡牌
        RegDealer(new SummonShareDealer());
        // 共享列表召唤卡牌(召唤点专用)
        RegDealer(new SummonPointShareDealer());
        // 共享列表创建卡牌(不调用OnAdd)
        RegDealer(new CreateShareDealer());
        // 显示引导特效
        RegDealer(new ShowTutorialDealer());
        // 传送(目标)
        RegDealer(new TeleportDealer());
        // 传送(坐标)
        RegDealer(new TeleportPosDealer());
        // 重置CD
        RegDealer(new ResetCd());
        // 主动坐标特效
        RegDealer(new PosEffectDealer());
        // 播放坐标特效
        RegDealer(new PlayPosSfxDeal());
        // 友军注入随机卡牌
        RegDealer(new TeamAddCardInBattle());
        // 根据AudioId结束音效
        RegDealer(new StopAudioWithAudioID());
        // 发射子弹
        RegDealer(new SendBulletDealer());
        // 添加cd
        RegDealer(new AddCDDealer());
        // 拾取BUff
        RegDealer(new PickBuffDealer());
        // 震屏
        RegDealer(new ShakeScreenDealer());
        // 移除对象
        RegDealer(new RemoveActorDealer());
        //战斗中玩家或敌方的资源数加值(可为负)
        RegDealer(new AddCampResDealer());
        //战斗中玩家或敌方的资源数减值(可为负)
        RegDealer(new DelCampResDealer());
        // 改变CTL时间
        RegDealer(new ChangeCTLTimeDealer());
        // 效果引导
        RegDealer(new EffectDoTotorialEffectDealer());
        // 复合效果
        RegDealer(new DealEffDealer());
	}

	/// <summary>
	/// 注册处理器.
	/// </summary>
	/// <param name="_dealer">处理器.</param>
	private void RegDealer(EffectDealer _dealer)
	{
		if (_dealer == null)
		{
			return;
		}

		// A later registration for the same effectType replaces the earlier one.
		dealerList[(int)_dealer.effectType] = _dealer;
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public void DealEffect(WCGActorLogic _caster, WCGActorLogic _target, WCGEffectSerializeInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		// A non-positive timeline is only logged; the effect is still processed.
		if (_timeline <= 0)
		{
			UnityEngine.Debug.LogError ("Use Deal Effect in a out combat thread!");
		}

		if (_effectInfo == null)
		{
			return ;
		}

		EffectDealer tempDealer = dealerList [(int)_effectInfo.effect_type];
		if (tempDealer == null)
		{
			UnityEngine.Debug.LogError("处理器没有注册:" + _effectInfo.effect_type);
			return;
		}

		// 获取对应的效果对象.
		WCGActorLogic targetActor = WCGBattleCommon.GetTarget (_caster, _target, _effectInfo.target_type);

		// 如果获取到的对象为空
		if (targetActor == null)
		{
			// An unresolved target makes the effect a silent no-op and skips the log entry.
			return;
		}

		tempDealer.DealEffect(_caster.BelongTeam.BattleMgr, _caster, _target, targetActor, _effectInfo.effectInfo, _crit, _dodge, _statistics, _variableInfo, _deep, _timeline);

		// The log is written only after the dealer ran without throwing.
		EffectLog.AddLog(_timeline, _caster, _target, _effectInfo);
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="_effectInfoList">效果列表.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public void DealEffect(WCGActorLogic _caster, WCGActorLogic _target, List<WCGEffectSerializeInfo> _effectInfoList, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		// Effects apply in list order to the same target, so earlier effects (e.g. a killing blow)
		// can change what later ones see.
		for (int i = 0; i < _effectInfoList.Count; i++)
		{
			DealEffect(_caster, _target, _effectInfoList[i], _crit, _dodge, _statistics, _variableInfo, _deep, _timeline);
		}
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_caster">施法者.</param>
	/// <param name="_targetList">目标群.</param>
	/// <param name="_effectInfoList">效果列表.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public void DealEffect(WCGActorLogic _caster, List<WCGActorLogic> _targetList, List<WCGEffectSerializeInfo> _effectInfoList, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		// A pooled variable object copies the caller's variables and adds TAR_COUNT, so every
		// effect sees how many targets were hit; e.g. three targets give TAR_COUNT 3.
		WCGEffectVariableInfo _variableObj = WCGSingleton<WCGEffectVariableCache>.instance.popItem();
		_variableObj.setInfo(_variableInfo);
		_variableObj.addObj(EWCGEffectVariableType.TAR_COUNT, _targetList.Count);
		for (int i = 0; i < _targetList.Count; i++)
		{
			DealEffect(_caster, _targetList[i], _effectInfoList, _crit, _dodge, _statistics, _variableObj, _deep, _timeline);
		}
		// This return is not in a finally block, so an exception while applying effects leaves the
		// pooled object unreturned.
		WCGSingleton<WCGEffectVariableCache>.instance.pushBackCacheItem(_variableObj);
	}
}

/// <summary>
/// 效果处理器.
/// </summary>
public abstract class EffectDealer
{

	/// <summary>
	/// 支持处理的类型.
	/// </summary>
	public abstract EWCGEffectType effectType
	{
		get;
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_battleMgr">战斗管理器.</param>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="effectTarget">此次效果所模板的对象.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public abstract void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline);
}


/// <summary>
/// 伤害处理器.
/// </summary>
public class DamageEffectDealer : EffectDealer
{
	public override EWCGEffectType effectType 
	{
		get 
		{ 
			return EWCGEffectType.DMG;
		}
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_battleMgr">战斗管理器.</param>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="effectTarget">此次效果所模板的对象.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		WCGEffectDmg dmg = _effectInfo as WCGEffectDmg;
		// 角色不存在或已死亡
		if (effectTarget.IsDeath()) 
		{
			return;
		}
		// Rates are in ten-thousandths: AttRate 15000 with attack 200 adds 300; integer division
		// drops any remainder per term.
		long tempDmg = dmg.BaseValue + _caster.attack * dmg.AttRate / 10000 + _caster.pow * dmg.PowRate / 10000
                + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, dmg.VariableObj, _variableInfo, _timeline);

        // The two flags after attack_type differ between the damage dealers: true, false here;
        // false, false for DMG_N; true, true for DMG_X.
        effectTarget.Injured(_caster, tempDmg, dmg.DmgType, _caster.ActorRef.attack_type, true, false, _crit, _dodge, _statistics, _deep, _timeline);
        // The trigger action fires only for positive damage to an actor on the self team.
        if (tempDmg > 0 && effectTarget.BelongTeam == effectTarget.BelongTeam.BattleMgr.SelfTeam)
        {
            // 角色受到当前阵营攻击的时候，添加施放动作到队列
            WCGBattleTriggerMonoTask.dealAction(effectTarget.BelongTeam.BattleMgr.BattleTrigger, effectTarget.CenterPos, _timeline);
        }
    }
}

/// <summary>
/// 伤害(小数点)处理器.
/// </summary>
public class DamageNormalDealer : EffectDealer
{
	public override EWCGEffectType effectType 
	{
		get 
		{ 
			return EWCGEffectType.DMG_N;
		}
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_battleMgr">战斗管理器.</param>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="effectTarget">此次效果所模板的对象.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		WCGEffectDmgNormal dmgNormal = _effectInfo as WCGEffectDmgNormal;
		// 角色不存在或已死亡
		if (effectTarget.IsDeath()) 
		{
			return;
		}
		// Same formula as DMG, but no trigger action is queued afterwards.
		long tempDmg = dmgNormal.BaseValue + _caster.attack * dmgNormal.AttRate / 10000 + _caster.pow * dmgNormal.PowRate / 10000
                + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, dmgNormal.VariableObj, _variableInfo, _timeline);

		effectTarget.Injured(_caster, tempDmg, dmgNormal.DmgType, _caster.ActorRef.attack_type, false, false, _crit, _dodge, _statistics, _deep, _timeline);
	}
}

/// <summary>
/// 伤害吸收处理器.
/// </summary>
public class DamageAbsorbDealer : EffectDealer
{
	public override EWCGEffectType effectType 
	{
		get 
		{ 
			return EWCGEffectType.DMG_X;
		}
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_battleMgr">战斗管理器.</param>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="effectTarget">此次效果所模板的对象.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		WCGEffectDmgAbsorb dmgAbsorb = _effectInfo as WCGEffectDmgAbsorb;
		// 角色不存在或已死亡
		if (effectTarget.IsDeath()) 
		{
			return;
		}
		long tempDmg = dmgAbsorb.BaseValue + _caster.attack * dmgAbsorb.AttRate / 10000 + _caster.pow * dmgAbsorb.PowRate / 10000
                + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, dmgAbsorb.VariableObj, _variableInfo, _timeline);

        // 计算伤害(吸收).
        effectTarget.Injured(_caster, tempDmg, dmgAbsorb.DmgType, _caster.ActorRef.attack_type, true, true, _crit, _dodge, _statistics, _deep, _timeline);
        if (tempDmg > 0 && effectTarget.BelongTeam == effectTarget.BelongTeam.BattleMgr.SelfTeam)
        {
            // 角色受到当前阵营攻击的时候，添加施放动作到队列
            WCGBattleTriggerMonoTask.dealAction(effectTarget.BelongTeam.BattleMgr.BattleTrigger, effectTarget.CenterPos, _timeline);
        }
    }
}

/// <summary>
/// 治疗处理器.
/// </summary>
public class HealEffectDealer : EffectDealer
{
	public override EWCGEffectType effectType 
	{
		get 
		{ 
			return EWCGEffectType.HEAL;
		}
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_battleMgr">战斗管理器.</param>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="effectTarget">此次效果所模板的对象.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		// 角色不存在或已死亡
		if (effectTarget.IsDeath()) 
		{
			return;
		}

		WCGEffectHeal heal = _effectInfo as WCGEffectHeal;

		// Healing scales with pow only; attack plays no part.
		long tempValue = heal.BaseValue + _caster.pow * heal.PowRate / 10000
                + WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, heal.VariableObj, _variableInfo, _timeline);

		// 计算治疗.
		effectTarget.Heal(_caster, tempValue, _statistics, _deep, _timeline);
	}
}

/// <summary>
/// 添加Buff效果处理器.
/// </summary>
public class AddBuffDealer : EffectDealer
{
	public override EWCGEffectType effectType 
	{
		get 
		{ 
			return EWCGEffectType.ADD_BUF;
		}
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_battleMgr">战斗管理器.</param>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="effectTarget">此次效果所模板的对象.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		// 角色不存在或已死亡
		if (effectTarget.IsDeath()) 
		{
			return;
		}
		
		WCGEffectAddBuff addBuff = _effectInfo as WCGEffectAddBuff;
		
		// 获取时间.
		int _time = addBuff.BuffTime + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, addBuff.TimeVariable, _variableInfo, _timeline);
		int _layer = addBuff.BuffLayer + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, addBuff.LayerVariable, _variableInfo, _timeline);
		
		effectTarget.AddBuff(_caster, addBuff.BuffID, _time, _layer, _deep, _timeline);
	}
}

/// <summary>
/// 添加Buff效果高级处理器.
/// </summary>
public class AddBuff_S_Dealer : EffectDealer
{
	public override EWCGEffectType effectType 
	{
		get 
		{ 
			return EWCGEffectType.ADD_BUF_S;
		}
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_battleMgr">战斗管理器.</param>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="effectTarget">此次效果所模板的对象.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
		// 角色不存在或已死亡
		if (effectTarget.IsDeath()) 
		{
			return;
		}

		WCGEffectAddBuff_S addBuff = _effectInfo as WCGEffectAddBuff_S;

		// 获取Buff的ID
		long _val_id = WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, addBuff.IdVariable, _variableInfo, _timeline);
		
		// 获取时间.
		int _val_time = (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, addBuff.TimeVariable, _variableInfo, _timeline);
		// 获取Buff的层数.
		int _val_layer = (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, addBuff.LayerVariable, _variableInfo, _timeline);

        // Layer counts of zero or below are corrected to 1.
        if (_val_layer <= 0)
        {
            _val_layer = 1;
        }

		// Unlike ADD_BUF there is no base time or layer; everything comes from variables.
		effectTarget.AddBuff(_caster, _val_id, _val_time, _val_layer, _deep, _timeline);
	}
}

/// <summary>
/// 移除Buff效果处理器.
/// </summary>
public class RmBuffDealer : EffectDealer
{
	public override EWCGEffectType effectType 
	{
		get 
		{ 
			return EWCGEffectType.RM_BUF;
		}
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_battleMgr">战斗管理器.</param>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="effectTarget">此次效果所模板的对象.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
        // There is no death check here, so buffs are removed from dead targets too.
        WCGEffectRmBuff rmBuff = _effectInfo as WCGEffectRmBuff;
		// 获取Buff的层数.
		int _val_layer = rmBuff.BuffLayer + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, rmBuff.LayerVariable, _variableInfo, _timeline);

        effectTarget.RmBuff(_caster, rmBuff.BuffID, _val_layer, _deep, _timeline);
	}
}

/// <summary>
/// 移除类型Buff效果处理器.
/// </summary>
public class RmTBuffDealer : EffectDealer
{
	public override EWCGEffectType effectType 
	{
		get 
		{ 
			return EWCGEffectType.RM_T_BUF;
		}
	}

	/// <summary>
	/// 处理一个效果.
	/// </summary>
	/// <param name="_battleMgr">战斗管理器.</param>
	/// <param name="_caster">施法者.</param>
	/// <param name="_target">目标.</param>
	/// <param name="effectTarget">此次效果所模板的对象.</param>
	/// <param name="_effectInfo">效果.</param>
	/// <param name="_crit">是否暴击.</param>
	/// <param name="_dodge">是否闪避</param>
	/// <param name="_statistics">是否统计.</param>
	/// <param name="_variableInfo">效果自定义变量</param>
    /// <param name="_deep">效果发动用的个数.</param>
	/// <param name="_timeline">时间线.</param>
	public override void DealEffect(WCGBattleMgr _battleMgr, WCGActorLogic _caster, WCGActorLogic _target, WCGActorLogic effectTarget, _AWCGEffectInfo _effectInfo, bool _crit, bool _dodge, bool _statistics, WCGEffectVariableInfo _variableInfo, int _deep, long _timeline)
	{
        WCGEffectRmTBuff rmBuff = _effectInfo as WCGEffectRmTBuff;
		// 获取Buff的层数.
		int _val_layer = rmBuff.BuffLayer + (int)WCGSingleton<WCGVariableDeal>.instance.CalculateVariableResult(_caster, _target, rmBuff.LayerVariable, _variableInfo, _timeline);

        // Removal works by buff group ID rather than a single buff ID.
        effectTarget.RmTBuff(_caster, rmBuff.BuffGroupID, _val_layer, _deep, _timeline);
	}
}
