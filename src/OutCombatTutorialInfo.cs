/*
 * Records which out-of-combat tutorials are finished as a bitset packed into a list of longs, with
 * 64 ids per entry, and serializes it through Common.OutCombatTutorialData in _makeData and
 * _readData. getReadyTutorial walks the configured tutorial list in order and returns the first
 * enabled, unfinished tutorial whose condition group passes. setTutorialEnd and resetAllTutorial
 * change the bits and then call saveData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OutCombatTutorialInfo : _AWCGRemarkInfo {
	/// <summary>
	/// Entry id/64 holds bit id%64 for each finished id; for example, id 70 sets bit 6 of entry 1.
	/// </summary>
	private List<long>		_m_lFinishIdList;

	public OutCombatTutorialInfo() : base(EWCGClientDataType.OUT_COMBAT_TUTORIAL) {
		_m_lFinishIdList =				new List<long>();
	}

	//---
	protected override byte[] _makeData() {
		Common.OutCombatTutorialData outCombatTutorialData = new Common.OutCombatTutorialData();
		for (int c = 0; c < _m_lFinishIdList.Count; ++c) {
			outCombatTutorialData.addFinishList(_m_lFinishIdList[c]);
		}
		return outCombatTutorialData.makePackage();
	}

	protected override void _readData(byte[] _data) {
		// The list is cleared before the early return, so a null or empty package leaves no
		// finished tutorials.
		_m_lFinishIdList.Clear();
		if (_data == null || _data.Length == 0) return;
		Common.OutCombatTutorialData outCombatTutorialData = new Common.OutCombatTutorialData();
		outCombatTutorialData.readPackage(_data);
		_m_lFinishIdList.AddRange(outCombatTutorialData.getFinishList());
	}

	//--- public
	public WCGOutCombatTutorialRef getReadyTutorial() {
		WCGOutCombatTutorialRef _ref = null;
		// The first match in config list order wins, so list order sets the order in which
		// tutorials are offered.
		for (int i = 0; i < WCGSingleton<WCGRefCoreMgr>.instance.outCombatTutorialList.Count; ++i) {
			_ref = WCGSingleton<WCGRefCoreMgr>.instance.outCombatTutorialList[i];
			if (_ref.is_disenable) continue;
			if (_isTutorialDone(_ref._refId)) continue;
			//
			if (!WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(
					_ref.condition_group_obj, null
				)) continue;

			return _ref;
		}
		return null;
	}

	public void setTutorialEnd(long _id) {
		if (!_isTutorialDone(_id)) {
			_setTutorialDone(_id);
		}
		// saveData runs even when the id was already done.
		saveData();
	}

	public void setTutorialEnd(List<long> _ids) {
		for (int i = 0; i < _ids.Count; ++i) {
			// Already finished ids are skipped; one save runs after the whole batch.
			if (_isTutorialDone(_ids[i])) continue;

			_setTutorialDone(_ids[i]);
		}
		saveData();
	}

	public void resetAllTutorial() {
		// An empty list is left alone and no save is made.
		if (_m_lFinishIdList.Count == 0) return;
		_m_lFinishIdList.Clear();
		saveData();
	}

	public bool isTutorialDone(long _id) {
		WCGOutCombatTutorialRef _ref = WCGSingleton<WCGRefCoreMgr>.instance.outCombatTutorialMap.getRef(_id);
		// Ids missing from the config map, or disabled in it, count as done, unlike the protected
		// check, which reads only the bits.
		if (_ref == null || _ref.is_disenable) return true;

		return _isTutorialDone(_id);
	}

	//--- protected
	protected bool _isTutorialDone(long _id) {
		// Ids above 1024 count as done and are never stored; 1024 itself maps to entry 16, bit 0,
		// so the list holds at most 17 entries.
		if (_id > 1024) return true;

		int index = (int)(_id / 64);
		int count = (int)(_id % 64);
		// An entry that was never padded in means no bit was ever set there.
		if (_m_lFinishIdList.Count <= index) return false;
		return ((_m_lFinishIdList[index] & ((long)1 << count)) != 0);
	}

	protected void _setTutorialDone(long _id) {
		if (_id > 1024) return;

		int index = (int)(_id / 64);
		int count = (int)(_id % 64);
		while (_m_lFinishIdList.Count <= index) _m_lFinishIdList.Add(0);
		// The shift is done on a long so that bit 63 can be reached.
		_m_lFinishIdList[index] |= ((long)1 << count);
	}
}
