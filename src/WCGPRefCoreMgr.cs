/*
 * Loads three platform reference tables from WCGPlatResCore: app login platforms, app pay
 * platforms and iOS country logins. InitAllRefCore starts every table's init with one shared step
 * counter, and each table that succeeds adds a done step. When all steps are done, the counter's
 * registered delegates run: InitGeneral caches the login platform list, and the caller's callback
 * fires. A table that fails shows a one-button message naming its type. appLoginPlatformRefList
 * stays null until InitGeneral has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 平台引用资源核心实现
/// </summary>
public class WCGPRefCoreMgr : WCGSingleton<WCGPRefCoreMgr> {
    public WCGBaseMapRefCore<WCGAppLoginPlatformRefObj> appLoginPlatformMap = new WCGBaseMapRefCore<WCGAppLoginPlatformRefObj> (WCGPlatResCore.instance, WCGSOAppLoginPlatformRefSet.assetPath, WCGSOAppLoginPlatformRefSet.objName);
    public WCGBaseMapRefCore<LANRARIAAppPayPlatformRefObj> appPayPlatformMap = new WCGBaseMapRefCore<LANRARIAAppPayPlatformRefObj> (WCGPlatResCore.instance, WCGSOAppPayPlatformRefSet.assetPath, WCGSOAppPayPlatformRefSet.objName);
    public WCGBaseMapRefCore<WCGIOSCountryLoginRefObj> iosCountryLoginMap = new WCGBaseMapRefCore<WCGIOSCountryLoginRefObj> (WCGPlatResCore.instance, WCGSOIOSCountryLoginRefSet.assetPath, WCGSOIOSCountryLoginRefSet.objName);

    protected List<WCGAppLoginPlatformRefObj> _m_lAppLoginPlatformRefList;

	/// <summary>
	/// Only tables added to this list are loaded by InitAllRefCore; the constructor adds all three
	/// map fields.
	/// </summary>
	protected List<_IWCGInitRefObj> _m_lLoadList = new List<_IWCGInitRefObj>();

	// --------------- Construction -----------------
	public WCGPRefCoreMgr () {
		_m_lLoadList.Add (appLoginPlatformMap);
		_m_lLoadList.Add (appPayPlatformMap);
		_m_lLoadList.Add (iosCountryLoginMap);
	}

	// ------------ getter and setter -----------------
    public List<WCGAppLoginPlatformRefObj> appLoginPlatformRefList {
		get{ return _m_lAppLoginPlatformRefList; }
	}

	// -------------- methods ---------------
    /// <summary>
	/// 初始化所有对象
    /// </summary>
	public void InitAllRefCore (Action _completeCall) {
		ALStepCounter stepCount = new ALStepCounter ();
		int loadCount = _m_lLoadList.Count;
		// With no tables, the counter would have nothing to count, so the callback is invoked
		// directly.
		if (loadCount == 0) {
			_completeCall ();
			return;
		}
		stepCount.chgTotalStepCount (loadCount);
		// These delegates are registered to run once the counter reaches loadCount done steps.
		stepCount.regAllDoneDelegate(InitGeneral);
		stepCount.regAllDoneDelegate (_completeCall);

		for (int i = 0; i < loadCount; ++i) {
			// Each table reports success through addDoneStepCount and failure through
			// _onRefInitFail.
			_m_lLoadList[i].init (stepCount.addDoneStepCount, _onRefInitFail);
		}
	}

	protected void _onRefInitFail(Type _class) {
		if (_class == null) {
			// When the type is null, "unkown" is used as the name in the message.
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("Init Plat Res {0} Fail!", "unkown"), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"), null);
		} else {
			WCGPMesMgr.instance.showOneBtnMes(WCGSingleton<WCGTextTranslate>.instance.getLanguage("Init Plat Res {0} Fail!", _class.ToString()), WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Confirm"), null);
		}
	}

	private void InitGeneral() {
        _m_lAppLoginPlatformRefList = WCGSingleton<WCGPRefCoreMgr>.instance.appLoginPlatformMap.makeNewAllRefList();
	}

	public WCGAppLoginPlatformRefObj getFirstAppLoginPlatformRefByAdFrom(string _adFrom) {
		WCGAppLoginPlatformRefObj refObj = null;
		// Scans the list in order and returns the first entry whose adfrom matches, or null. The
		// list must first be filled by InitAllRefCore.
		for (int i = 0; i < _m_lAppLoginPlatformRefList.Count; ++i) {
			refObj = _m_lAppLoginPlatformRefList [i];
			if (refObj == null) {
				continue;
			}
			if (refObj.adfrom == _adFrom) {
				return refObj;
			}
		}
		return null;
	}
}
