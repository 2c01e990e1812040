/*
 * Groups GameObjects by unlock type and switches a UI item so only the group matching one unlock
 * type is visible. chgViewShow hides every group through chgState, then enables the match found
 * during the same pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

[Serializable]
public class WCGUnlockFuncGoData
{
	/// <summary>
	/// 解锁类型
	/// </summary>
	public EWCGUnlockType unlockType;

	/// <summary>
	/// go集合
	/// </summary>
	public List<GameObject> goList;
}

public class WCGGGUIMonoBaseUnlockFuncItem : _AALBasicUIWndMono
{
	/// <summary>
	/// 解锁类型数据集合
	/// </summary>
	public List<WCGUnlockFuncGoData> unlockFuncDataList;
	public EWCGLockFuncType unlockType;
	public GameObject firstUnlockClickBtn;
	public GameObject unlockSoonClickBtn;

	/// <summary>
	/// 等待解锁显示文字
	/// </summary>
	public Text waitUnlockShowText;
	/// <summary>
	/// 首次解锁显示时间
	/// </summary>
	public float firstUnlockShowTime;

	public void chgViewShow(EWCGUnlockType _unlockType)
	{
		if(null == unlockFuncDataList)
		{
			return;
		}
		// If several entries share the requested type, the last one wins, because the loop keeps
		// overwriting show.
		WCGUnlockFuncGoData show = null;
		for(int i = 0, imax = unlockFuncDataList.Count; i < imax; ++i)
		{
			if(null != unlockFuncDataList[i])
			{
				if(unlockFuncDataList[i].unlockType == _unlockType)
				{
					show = unlockFuncDataList[i];
				}
				// Every non-null entry is hidden here, the match included, so the call after the
				// loop alone decides what ends up visible.
				chgState(unlockFuncDataList[i], false);
			}
		}
		// With no match, every group stays hidden.
		if(null != show)
		{
			chgState(show, true);
		}
	}
	private void chgState(WCGUnlockFuncGoData _data, bool _show)
	{
		// A missing entry or goList makes this a no-op.
		if(null == _data || null == _data.goList)
		{
			return;
		}
		for(int i = 0, imax = _data.goList.Count; i < imax; ++i)
		{
			ALUGUICommon.setGameObjEnable(_data.goList[i], _show);
		}
	}
}
