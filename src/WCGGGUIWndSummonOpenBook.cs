/*
 * Wraps the summon book prefab for one summon id, looking up its prefab path in the summon
 * reference table and leaving it unset when the entry or its path info is missing.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndSummonOpenBook : _ATALSubPrefabObj<WCGGGUIMonoSummonOpenBook> {
	#region member
	private string _m_sAssetPath = null;
	private string _m_sObjName = null;
	private long _m_lSummonId = 0;
	#endregion
	
	#region override
	protected override string _monoAssetPath { get { return _m_sAssetPath; } }
	protected override string _monoObjName { get { return _m_sObjName; } }
	protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }
	
	public WCGGGUIWndSummonOpenBook(Transform _parent, long _summonId) : base (_parent) {
		_m_lSummonId = _summonId;
		WCGSummonRefObj RefInfo = WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef(_m_lSummonId);
		if(null == RefInfo)
			return;
		if(null == RefInfo.summon_prefab_path_info)
			return;
		_m_sAssetPath = RefInfo.summon_prefab_path_info.assetPath;
		_m_sObjName = RefInfo.summon_prefab_path_info.wndObjName;
	}
	
	protected override void _onDiscard() {
	}
	protected override void _onHide() {
	}
	protected override void _onShow() {
	}
	protected override void _onInitDone() {
	}
	
	#endregion
	#region interface
	/// <summary>
	/// Falls back to 1 second while no prefab instance exists; the window waits this long before
	/// cards fly.
	/// </summary>
	public float OpenAnimDuration { get { return _m_tObj == null ? 1 : _m_tObj.anim_open_duration; } }
	/// <summary>
	/// Skipping simply hides the book.
	/// </summary>
	public void PlaySpeed() {
		hide();
	}
	#endregion
}
