/*
 * Keeps a condition prefab's sub-windows in step with tutorial conditions: refreshAll adds each
 * entry whose condition group is enabled and removes the rest.
 */
using UnityEngine;
using GarvaFen;

/// <summary>
/// 条件 sub prefab
/// </summary>
public class WCGSubPrefabConditionWndSubInfo : WCGSubPrefabWndContainer
{
	WCGGGUIMonoConditionPrefab _m_wnd;

	public WCGSubPrefabConditionWndSubInfo (WCGGGUIMonoConditionPrefab _wnd)
	{
		this._m_wnd = _wnd;
	}

	public WCGGGUIMonoConditionPrefab wnd { get { return this._m_wnd; } }

	public void refreshAll ()
	{
		if (null == this.wnd) {
			return;
		}
		WCGGGUIConditionPrefabInfo _info = null;
		// A maxLoadCount of zero or less means no cap. Otherwise enabled entries are added until
		// the cap runs out; for example, a cap of 2 with three enabled entries keeps the first two
		// and removes the third.
		int _maxLoadCount = this.wnd.maxLoadCount;
		for (int i = 0; i < this.wnd.loadInfoList.Count; i++) {
			_info = this.wnd.loadInfoList[i];
			// Entries with null info or parent are neither added nor removed.
			if (null == _info || null == _info.parentObj) {
				continue;
			}
			// 特殊处理_maxLoadCount， 是否是无限， 没到最大 数量
			if (this.wnd.maxLoadCount <= 0 || (_maxLoadCount > 0)) {
				// 是否满足了条件
				if (WCGSingleton<WCGTutorialConditionDeal>.instance.IsEnable(_info.conditionGroup, (WCGPlayerVariableVarInfo)null)) {
					this.addSubWnd(_info);
					_maxLoadCount--;
					continue;
				}
			}
			// 没满足条件, 移除元素
			this.rmvSubWnd(_info);
		}
	}
}
