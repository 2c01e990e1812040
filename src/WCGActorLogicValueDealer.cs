/*
 * Maps each EWCGValueType to a function that reads one long value from a WCGActorLogic, so callers
 * can query actor stats, positions, distances and config fields by enum instead of by property.
 * The constructor fills a delegate table indexed by the enum's integer value, and getValue looks
 * up the slot and invokes it. The shared instance is built once when the class is first used, so
 * every registration happens before any lookup.
 */
using System;
using GarvaFen;
using UnityEngine;

public class WCGActorLogicValueDealer
{
	/// <summary>
	/// Created eagerly; the null check in the getter only rebuilds it if the field has been
	/// cleared.
	/// </summary>
	private static WCGActorLogicValueDealer _g_instance = new WCGActorLogicValueDealer();

	public static WCGActorLogicValueDealer instance
	{
		get
		{
			if(_g_instance == null) {
				_g_instance = new WCGActorLogicValueDealer();
			}
			return _g_instance;
		}
	}

	/// <summary>
	/// Slot index is (int)EWCGValueType; a null slot means no getter was registered for that type.
	/// </summary>
	private Func<WCGActorLogic,long>[] _m_arrValueGetterArr;

	protected WCGActorLogicValueDealer()
	{
		// One slot per enum member, so any type whose integer value is at or above this count has
		// no slot.
		int count = ALCommon.getEnumCount(typeof(EWCGValueType));
		_m_arrValueGetterArr = new Func<WCGActorLogic, long>[count];

		_regDealer(EWCGValueType.LEVEL, (_actor)=> {
			return _actor.level;
		});

		_regDealer(EWCGValueType.HP, (_actor)=> {
			return _actor.valueMgr.HP;
		});
		_regDealer(EWCGValueType.SP, (_actor)=> {
			return _actor.valueMgr.SP;
		});
		_regDealer(EWCGValueType.HP_PER, (_actor)=> {
			return _actor.valueMgr.HpPer;
		});
		_regDealer(EWCGValueType.SP_PER, (_actor)=> {
			return _actor.valueMgr.SpPer;
		});
		_regDealer(EWCGValueType.MAX_HP, (_actor)=> {
			return _actor.valueMgr.MaxHP;
		});
		_regDealer(EWCGValueType.MAX_SP, (_actor)=> {
			return _actor.valueMgr.MaxSP;
		});

		_regDealer(EWCGValueType.ATTACK, (_actor)=> {
			return _actor.attack;
		});
		_regDealer(EWCGValueType.POW, (_actor)=> {
			return _actor.pow;
		});
		_regDealer(EWCGValueType.ARMOR, (_actor)=> {
			return _actor.armor;
		});
		_regDealer(EWCGValueType.MAGIC_ARMOR, (_actor)=> {
			return _actor.magic_armor;
		});
		_regDealer(EWCGValueType.MOVE_SPEED, (_actor)=> {
			return _actor.move_speed;
		});
		_regDealer(EWCGValueType.RADIUS, (_actor)=> {
			return _actor.radius;
		});
		_regDealer(EWCGValueType.POS_X, (_actor)=> {
			return _actor.CenterPos.x;
		});
		_regDealer(EWCGValueType.POS_Z, (_actor)=> {
			return _actor.CenterPos.z;
		});
		// Direction is reduced to its sign, for example Forward.x of -0.3 gives -1 and exactly 0
		// gives 0.
		_regDealer(EWCGValueType.FORWARD_X, (_actor)=> {
			float _value = _actor.Forward.x;
			if(_value == 0f) {
				return 0;
			} else if(_value > 0f) {
				return 1;
			}
			return -1;
		});
		_regDealer(EWCGValueType.FORWARD_Z, (_actor)=> {
			float _value = _actor.Forward.z;
			if(_value == 0f) {
				return 0;
			} else if(_value > 0f) {
				return 1;
			}
			return -1;
		});

		_regDealer(EWCGValueType.MODEL_SCALE, (_actor)=> {
			return _actor.modelScaleInt;
		});
		_regDealer(EWCGValueType.WEIGHT, (_actor)=> {
			return _actor.weight;
		});
		// An actor with no owner reports 0, the same value as standing on the owner.
		_regDealer(EWCGValueType.DISTANCE_WITH_OWNER, (_actor)=> {
			if(_actor.Owner == null) {
				return 0;
			}
			return DLMapPos.Distance(_actor.CenterPos, _actor.Owner.CenterPos).v;
		});
		_regDealer(EWCGValueType.PRODUCE_TIME, (_actor)=> {
			return _actor.ActorLevel.produce_time;
		});
		_regDealer(EWCGValueType.PATROL_RADIUS, (_actor)=> {
			return _actor.ActorRef.patrol_radius;
		});
		_regDealer(EWCGValueType.DISTANCE_WITH_BIRTH, (_actor)=> {
			return DLMapPos.Distance(_actor.CenterPos, _actor.BirthPos).v;
		});
		_regDealer(EWCGValueType.ATTACK_DISTANCE, (_actor)=> {
			return _actor.ActorRef.attack_range;
		});
		_regDealer(EWCGValueType.PC_CITY_LVL, (_actor)=> {
			return _actor.ActorRef.recommend_condition;
		});
		_regDealer(EWCGValueType.SID, (_actor)=> {
			return _actor.Sid;
		});
		_regDealer(EWCGValueType.COST_POPULATION, (_actor)=> {
			return _actor.ActorLevel.cost_population;
		});
	}

	/// <summary>
	/// Yields 0 both for a missing table and for an unregistered type (the latter also logs an
	/// error), so a 0 result does not prove the stat is really zero.
	/// </summary>
	public long getValue(EWCGValueType _type, WCGActorLogic _actor)
	{
		if(_m_arrValueGetterArr == null) {
			return 0;
		}
		if(_m_arrValueGetterArr[(int)_type] == null) {
			Debug.LogError("Value Type: " + _type + " Can not get Dealer!!!!");
			return 0;
		}
		return _m_arrValueGetterArr[(int)_type](_actor);
	}

	/// <summary>
	/// A null delegate is ignored and leaves any earlier getter in place, while a second
	/// registration for the same type overwrites the first.
	/// </summary>
	protected void _regDealer(EWCGValueType _type, Func<WCGActorLogic,long> _dealer)
	{
		if(_dealer == null) {
			return;
		}
		_m_arrValueGetterArr[(int)_type] = _dealer;
	}
}
