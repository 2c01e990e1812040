/*
 * Tracks one team's resource amounts in two per-type lists: committed amounts and an operation
 * offset used for tentative spending. The plain Add and Remove overloads change committed amounts
 * through addValue. They may show a floating tip, either for the local player's team or on a given
 * actor view. Each also reports the new displayed total through WCGResourceCountChgMonoTask. The
 * Operation overloads change only the offset. Enough checks committed amounts, while
 * OperationEnough and notEnoughResouceType check the displayed sum of both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WCGActorResourceMgr
{
		/// <summary>
		/// Both lists are indexed by (int)EWCGResouceType, so this relies on the enum values
		/// running contiguously from 0.
		/// </summary>
		public static readonly int g_ResourceTypeCount = Enum.GetValues (typeof(EWCGResouceType)).Length;

		private List<long> _m_lResourceCountList = new List<long> (new long[g_ResourceTypeCount]);
		/// <summary>
		/// Offset added to the committed amount for display and for operation checks; addValue
		/// never touches it.
		/// </summary>
		private List<long> _m_lOperationResourceCountList = new List<long> (new long[g_ResourceTypeCount]);
		private List<EWCGResouceType> _m_tempResType = new List<EWCGResouceType>();//虚拟操作所需操作资源
		WCGBattleTeam _m_btTeam;
		Action<EWCGResouceType,EWCGResourceTipType,long,long> _m_dOnResourceCountChg;
		public Action onLackGold;
		public WCGActorResourceMgr (WCGBattleTeam _team)
		{
				_m_btTeam = _team;
				for (int a = 0; a < g_ResourceTypeCount; a++) {
						_m_lResourceCountList [a] = 0;
						_m_lOperationResourceCountList [a] = 0;
				}
		}

		/// <summary>
		/// （金钱类型，加减号，当前资源量，加减量）
		/// </summary>
		public System.Action<EWCGResouceType,EWCGResourceTipType,long,long> onResourceCountChg {
				get {
						return _m_dOnResourceCountChg;
				}
				set {
						_m_dOnResourceCountChg = value;
				}
		}

		/// <summary>
		/// Drops both subscribers so this manager stops calling back into listeners.
		/// </summary>
		public void discard ()
		{
				onResourceCountChg = null;
				onLackGold = null;
		}

		public long GetValue (EWCGResouceType _type)
		{
				return _m_lResourceCountList [(int)_type];
		}

		public long GetValue (int _typeIndex)
		{
				return _m_lResourceCountList [_typeIndex];
		}

		/// <summary>
		/// Overwrites the committed amount directly, bypassing addValue's debug log and any change
		/// notification.
		/// </summary>
		public void SetValue (int _typeIndex, long _value)
		{
				_m_lResourceCountList [_typeIndex] = _value;
		}

		public void SetValue (EWCGResouceType _type, long _value)
		{
				_m_lResourceCountList [(int)_type] = _value;
		}

		/// <summary>
		/// Returns on a null list. Each cost entry is removed without a floating tip, only with the
		/// count-change notification.
		/// </summary>
		public void RemoveResources (List<WCGActorCost> _costList, long _timeline)
		{
				if (null == _costList) {
						return;
				}
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						RemoveResources (actorCost.cost_resource_type, actorCost.produce_cost, _timeline);
				}
		}

		/// <summary>
		/// Multiplies each entry's cost by _num, so a cost of 50 gold with _num 3 removes 150.
		/// </summary>
		public void RemoveResources (List<WCGActorCost> _costList, int _num, long _timeline)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						RemoveResources (actorCost.cost_resource_type, actorCost.produce_cost * _num, _timeline);
				}
		}

		/// <summary>
		/// A zero value returns early, so nothing is logged or notified. The notification carries
		/// the positive amount with the REDUCE tip type and the displayed total after the change.
		/// </summary>
		public void RemoveResources (EWCGResouceType _type, long _value, long _timeline)
		{
				if (0 == _value) {
						return;
				}
				addValue (_type, -_value, _timeline);
				WCGResourceCountChgMonoTask.dealAction (this, _type, EWCGResourceTipType.REDUCE, GetViewValue (_type), _value);
		}

		public void RemoveResources (List<WCGActorCost> _costList, DLMapPos _pos, WCGActorRefObj _actorRef, long _timeline)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						RemoveResources (actorCost.cost_resource_type, actorCost.produce_cost, _pos, _actorRef, _timeline);
				}
		}

		/// <summary>
		/// The floating tip appears only for the local player's team. It sits at the map position,
		/// with the actor's head height as its vertical coordinate, and shows the amount negated
		/// and cast to int.
		/// </summary>
		public void RemoveResources (EWCGResouceType _type, long _value, DLMapPos _pos, WCGActorRefObj _actorRef, long _timeline)
		{
				if (0 == _value) {
						return;
				}
				addValue (_type, -_value, _timeline);
				if (_m_btTeam == _m_btTeam.BattleMgr.SelfTeam) {
						WCGStageShowResourceInfoMonoTask.dealAction (EWCGResourceTipType.REDUCE, _type, -(int)_value, _pos.x, _actorRef.head_height, _pos.z, _timeline);
				} 
				WCGResourceCountChgMonoTask.dealAction (this, _type, EWCGResourceTipType.REDUCE, GetViewValue (_type), _value);
		}

		public void RemoveResources (List<WCGActorCost> _costList, Vector3 _pos, long _timeline)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						RemoveResources (actorCost.cost_resource_type, actorCost.produce_cost, _pos, _timeline);
				}
		}

		/// <summary>
		/// Same as the map-position variant, but the tip uses the full world position.
		/// </summary>
		public void RemoveResources (EWCGResouceType _type, long _value, Vector3 _pos, long _timeline)
		{
				if (0 == _value) {
						return;
				}
				addValue (_type, -_value, _timeline);
				if (_m_btTeam == _m_btTeam.BattleMgr.SelfTeam) {
						WCGStageShowResourceInfoMonoTask.dealAction (EWCGResourceTipType.REDUCE, _type, -(int)_value, _pos.x, _pos.y, _pos.z, _timeline);
				} 
				WCGResourceCountChgMonoTask.dealAction (this, _type, EWCGResourceTipType.REDUCE, GetViewValue (_type), _value);
		}

		public void RemoveResources (List<WCGActorCost> _costList, WCGActorView _target, long _timeline)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						RemoveResources (actorCost.cost_resource_type, actorCost.produce_cost, _target, _timeline);
				}
		}

		/// <summary>
		/// The tip is shown on the given view whenever it is non-null, whichever team this is.
		/// </summary>
		public void RemoveResources (EWCGResouceType _type, long _value, WCGActorView _target, long _timeline)
		{
				if (0 == _value) {
						return;
				}
				addValue (_type, -_value, _timeline);
				if (null != _target) {
						_target.showResourceInfo (EWCGResourceTipType.REDUCE, _type, (int)(-_value), _timeline);
				} 
				WCGResourceCountChgMonoTask.dealAction (this, _type, EWCGResourceTipType.REDUCE, GetViewValue (_type), _value);
		}

		public void AddResources (List<WCGActorCost> _costList, long _timeline)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						AddResources (actorCost.cost_resource_type, actorCost.produce_cost, _timeline);
				}
		}

		public void AddResources (List<WCGActorCost> _costList, int _num, long _timeline)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						AddResources (actorCost.cost_resource_type, actorCost.produce_cost * _num, _timeline);
				}
		}

		public void AddResources (EWCGResouceType _type, long _value, long _timeline)
		{
				if (0 == _value) {
						return;
				}
				addValue (_type, _value, _timeline);
				WCGResourceCountChgMonoTask.dealAction (this, _type, EWCGResourceTipType.ADD, GetViewValue (_type), _value);
		}

		public void AddResources (List<WCGActorCost> _costList, DLMapPos _pos, WCGActorRefObj _actorRef, long _timeline)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						AddResources (actorCost.cost_resource_type, actorCost.produce_cost, _pos, _actorRef, _timeline);
				}
		}

		/// <summary>
		/// Sole writer of committed amounts for the Add and Remove paths; negative values subtract.
		/// When the game's debug setting is on, each change is logged under the given timeline. The
		/// log holds the team id, type, delta and resulting total.
		/// </summary>
		private void addValue (EWCGResouceType _type, long _value, long _timeline)
		{
				_m_lResourceCountList [(int)_type] += _value;
				if (WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug) {
						string debugInfo = string.Format ("队伍资源变化 ,队伍ID:{0},资源类型:{1},变化值:{2},最终值:{3}",
                _m_btTeam.GroupObj.id, _type.ToString (), _value, GetValue (_type));
						StringLog.AddLog (_timeline, debugInfo);
				}
		}

		public void AddResources (EWCGResouceType _type, long _value, DLMapPos _pos, WCGActorRefObj _actorRef, long _timeline)
		{
				if (0 == _value) {
						return;
				}
				addValue (_type, _value, _timeline);
				if (_m_btTeam == _m_btTeam.BattleMgr.SelfTeam) {
						WCGStageShowResourceInfoMonoTask.dealAction (EWCGResourceTipType.ADD, _type, (int)_value, _pos.x, _actorRef.head_height, _pos.z, _timeline);
				} 
				WCGResourceCountChgMonoTask.dealAction (this, _type, EWCGResourceTipType.ADD, GetViewValue (_type), _value);
		}

		public void AddResources (List<WCGActorCost> _costList, Vector3 _pos, long _timeline)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						AddResources (actorCost.cost_resource_type, actorCost.produce_cost, _pos, _timeline);
				}
		}

		public void AddResources (EWCGResouceType _type, long _value, Vector3 _pos, long _timeline)
		{
				if (0 == _value) {
						return;
				}
				addValue (_type, _value, _timeline);
				if (_m_btTeam == _m_btTeam.BattleMgr.SelfTeam) {
						WCGStageShowResourceInfoMonoTask.dealAction (EWCGResourceTipType.ADD, _type, (int)_value, _pos.x, _pos.y, _pos.z, _timeline);
				} 
				WCGResourceCountChgMonoTask.dealAction (this, _type, EWCGResourceTipType.ADD, GetViewValue (_type), _value);
		}

		/// <summary>
		/// Each entry is added with the count notification. The tip on _target is shown even for
		/// zero-cost entries, because the zero guard in AddResources does not cover it.
		/// </summary>
		public void AddResources (List<WCGActorCost> _costList, WCGActorView _target, long _timeline)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						AddResources (actorCost.cost_resource_type, actorCost.produce_cost, _timeline);
						if (null != _target) {
								_target.showResourceInfo (EWCGResourceTipType.ADD, actorCost.cost_resource_type, actorCost.produce_cost, _timeline);
						} 
				}
		}

		/// <summary>
		/// A null cost list counts as affordable. Returns false at the first entry whose committed
		/// amount is below its cost. Entries are checked separately, so two entries of the same
		/// type are not summed.
		/// </summary>
		public bool Enough (List<WCGActorCost> _costList)
		{
				if (null == _costList) {
						return true;
				}
				for (int a = 0; a < _costList.Count; a++) {
						WCGActorCost actorCost = _costList [a];
						if (GetValue (actorCost.cost_resource_type) < actorCost.produce_cost) {
								return false;
						}
				}
				return true;
		}

		/// <summary>
		/// Compares against cost times _count; a cost of 40 gold with _count 3 needs 120 gold.
		/// </summary>
		public bool Enough (List<WCGActorCost> _costList, int _count)
		{
				for (int a = 0; a < _costList.Count; a++) {
						WCGActorCost actorCost = _costList [a];
						if (GetValue (actorCost.cost_resource_type) < actorCost.produce_cost * _count) {
								return false;
						}
				}
				return true;
		}

		public bool Enough (EWCGResouceType _type, long _value)
		{
				return GetValue (_type) >= _value;
		}

		/// <summary>
		/// Displayed amount is committed plus offset, truncated to int; 100 gold committed with an
		/// offset of -30 shows 70.
		/// </summary>
		private int GetViewValue (EWCGResouceType _type)
		{
				return (int)(_m_lResourceCountList [(int)_type] + _m_lOperationResourceCountList [(int)_type]);
		}
//资源操作部分
		public void RemoveOperationResources (List<WCGActorCost> _costList)
		{
				if (null == _costList) {
						return;
				}
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						RemoveOperationResources (actorCost.cost_resource_type, actorCost.produce_cost);
				}
		}

		public void RemoveOperationResources (List<WCGActorCost> _costList, int _num)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						RemoveOperationResources (actorCost.cost_resource_type, actorCost.produce_cost * _num);
				}
		}

		/// <summary>
		/// Changes only the offset, so committed amounts and Enough are unaffected. The
		/// notification still reports the new displayed total.
		/// </summary>
		public void RemoveOperationResources (EWCGResouceType _type, long _value)
		{
				if (0 == _value) {
						return;
				}
				_m_lOperationResourceCountList [(int)_type] -= _value;
				WCGResourceCountChgMonoTask.dealAction (this, _type, EWCGResourceTipType.REDUCE, GetViewValue (_type), _value);
		}

		public void AddOperationResources (List<WCGActorCost> _costList)
		{
				if (null == _costList) {
						return;
				}
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						AddOperationResources (actorCost.cost_resource_type, actorCost.produce_cost);
				}
		}

		public void AddOperationResources (List<WCGActorCost> _costList, int _num)
		{
				WCGActorCost actorCost = null;
				for (int a = 0, b = _costList.Count; a < b; a++) {
						actorCost = _costList [a];
						AddOperationResources (actorCost.cost_resource_type, actorCost.produce_cost * _num);
				}
		}

		public void AddOperationResources (EWCGResouceType _type, long _value)
		{
				if (0 == _value) {
						return;
				}
				_m_lOperationResourceCountList [(int)_type] += _value;
				WCGResourceCountChgMonoTask.dealAction (this, _type, EWCGResourceTipType.ADD, GetViewValue (_type), _value);
		}

		/// <summary>
		/// Zeroes both lists without sending any notification.
		/// </summary>
		public void resetResourceInfo ()
		{
				for (int a = 0; a < g_ResourceTypeCount; a++) {
						_m_lResourceCountList [a] = 0;
						_m_lOperationResourceCountList [a] = 0;
				}
		}
		/// <summary>
		/// 试运行检测资源是否足够
		/// </summary>
		/// <returns>The resouce type.</returns>
		/// <param name="_costList">Cost list.</param>
		public List<EWCGResouceType> notEnoughResouceType(List<WCGActorCost> _costList)
		{
			// The returned list is the shared internal one, cleared at the start of each call, so
			// callers must copy it before calling again. A type is added once per failing entry,
			// so duplicates are possible.
			_m_tempResType.Clear();
			for (int a = 0; a < _costList.Count; a++) {
				WCGActorCost actorCost = _costList [a];
				if (GetViewValue(actorCost.cost_resource_type) < actorCost.produce_cost) {
					_m_tempResType.Add(actorCost.cost_resource_type);
				}
			}
			return _m_tempResType;
		}

		/// <summary>
		/// Uses the displayed amount. After RemoveOperationResources of 30 on 100 gold, a cost of
		/// 80 fails here while Enough still passes.
		/// </summary>
		public bool OperationEnough (List<WCGActorCost> _costList)
		{
				for (int a = 0; a < _costList.Count; a++) {
						WCGActorCost actorCost = _costList [a];
						if (GetViewValue (actorCost.cost_resource_type) < actorCost.produce_cost) {
								return false;
						}
				}
				return true;
		}

		public bool OperationEnough (List<WCGActorCost> _costList, int _count)
		{
				for (int a = 0; a < _costList.Count; a++) {
						WCGActorCost actorCost = _costList [a];
						if (GetViewValue (actorCost.cost_resource_type) < actorCost.produce_cost * _count) {
								return false;
						}
				}
				return true;
		}

		public bool OperationEnough (EWCGResouceType _type, long _value)
		{
				return GetViewValue (_type) >= _value;
		}
}
