/*
 * A container creates one hidden item per function to show and reveals items later by index.
 * initShow adds an item through the base container for each non-null data entry. The
 * _createItemWnd hook records each new item in _m_lUnlockFucnShowList, so list index i is the i-th
 * non-null entry. setItemShow shows an item only if it exists and is still hidden.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

public class WCGGGUIWndUnlockFuncShowGrid : _AWCGGGUIBasicSubWndContainer<WCGGGUIMonoUnlockFuncShowItem,WCGGGUIMonoUnlockFuncShowGrid,WCGGGUIWndUnlockFuncShowItem> {
	/// <summary>
	/// 这个是加得解锁功能记录
	/// </summary>
	private List<WCGGGUIWndUnlockFuncShowItem> _m_lUnlockFucnShowList;

	private WCGGGUIWndUnlockFuncShowItem _m_wTempUnlockFuncShowWnd;

	private WCGUnlockBaseData _m_dTempData;
	
	public WCGGGUIWndUnlockFuncShowGrid(WCGGGUIMonoUnlockFuncShowGrid _containerMono) : base(_containerMono) { }

	protected override WCGGGUIWndUnlockFuncShowItem _createItemWnd(WCGGGUIMonoUnlockFuncShowItem _itemMono) {
		_m_wTempUnlockFuncShowWnd = new WCGGGUIWndUnlockFuncShowItem(_itemMono);
		// The record list is only created in _onWndInitDone, so items can be created only after
		// init.
		_m_lUnlockFucnShowList.Add(_m_wTempUnlockFuncShowWnd);

		return _m_wTempUnlockFuncShowWnd;
	}

	protected override void _onShowWnd() {
		
	}

	protected override void _onHideWnd() {
		
	}

	protected override void _onReset() {
		// Only this local record is cleared here.
		_m_lUnlockFucnShowList.Clear();
	}

	protected override void _onDiscard() {
		_m_lUnlockFucnShowList.Clear();
		_m_lUnlockFucnShowList = null;
	}

	protected override void _onWndInitDone() {
		_m_lUnlockFucnShowList = new List<WCGGGUIWndUnlockFuncShowItem>();
	}

	public void initShow(List<WCGUnlockBaseData> _allNeedShowData) {
		if (null == _allNeedShowData) {
			return;
		}

		for (int _p = 0; _p < _allNeedShowData.Count; _p++) {
			_m_dTempData = _allNeedShowData[_p];
			if (null == _m_dTempData) {
				// Null entries are skipped without creating an item, so later items shift down one
				// index.
				continue;
			}

			_m_wTempUnlockFuncShowWnd = addItemWnd();
			if (null != _m_wTempUnlockFuncShowWnd) {
				// setFuncRef also hides the item, so it stays invisible until setItemShow reveals
				// it.
				_m_wTempUnlockFuncShowWnd.setFuncRef(_m_dTempData.Name,_m_dTempData.TextureIndex);
			}
		}
	}

	public void setItemShow(int _index) {
		if (null != _m_lUnlockFucnShowList &&
		    _m_lUnlockFucnShowList.Count > _index) {
			_m_wTempUnlockFuncShowWnd = _m_lUnlockFucnShowList[_index];
			if (null != _m_wTempUnlockFuncShowWnd &&
			    false == _m_wTempUnlockFuncShowWnd.isShow) {
				_m_wTempUnlockFuncShowWnd.showWnd();
			}
		}
	}
}
