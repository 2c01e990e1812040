/*
 * Battle face addition scene that owns the face window and caches one WCGGBattleAddFaceLoadInfo
 * per face resource, keyed by its makeIndexName. Repeated requests for the same resource reuse one
 * load. load preloads a resource. showAddFaceObj resolves a race face id to its resource, loads it
 * if needed and hands the load info to the window. Quitting discards every cached load before
 * discarding the window.
 */
using UnityEngine;
using GarvaFen;
using System.Collections.Generic;
using System;

public class WCGGGUIAddSceneBattleRaceFace : _AWCGBasicAdditionUIScene
{
	private Dictionary<string, WCGGBattleAddFaceLoadInfo> _m_dicFaceLoadInfoDic;

	public WCGGGUIAddSceneBattleRaceFace()
		: base()
	{
		_m_dicFaceLoadInfoDic = new Dictionary<string, WCGGBattleAddFaceLoadInfo>();
	}

	protected override void _onEnterScene()
	{
		WCGGGUIWndBattleFace.instance.load(setSceneInited);
	}

	protected override void _onQuitScene()
	{
		foreach (WCGGBattleAddFaceLoadInfo faceInfo in _m_dicFaceLoadInfoDic.Values)
		{
			if (faceInfo != null)
			{
				faceInfo.discard();
			}
		}

		_m_dicFaceLoadInfoDic.Clear();
		WCGGGUIWndBattleFace.instance.discard();
	}

	protected override void _onSceneInited()
	{
		WCGGGUIWndBattleFace.instance.showWnd();
	}

	/// <summary>
	/// A null path info returns without calling _doneDelegate.
	/// </summary>
	public void load(WCGBattleFaceResPathInfo _pathInfo, Action _doneDelegate)
	{
		if (_pathInfo == null)
		{
			return;
		}

		string fileIndex = _pathInfo.makeIndexName();

		if (_m_dicFaceLoadInfoDic.ContainsKey(fileIndex))
		{
			_m_dicFaceLoadInfoDic[fileIndex].load(_doneDelegate);
		}
		else
		{
			WCGGBattleAddFaceLoadInfo faceLoadInfo = new WCGGBattleAddFaceLoadInfo(_pathInfo);
			_m_dicFaceLoadInfoDic.Add(fileIndex, faceLoadInfo);
			faceLoadInfo.load(_doneDelegate);
		}
	}

	public void showAddFaceObj(int _groupId, long _faceId, WCGRaceRefObj _raceRef)
	{
		if (_raceRef == null)
		{
			return;
		}

		// An unknown face id is logged and dropped without creating a cache entry.
		WCGFaceInBattleRefObj faceRef = _raceRef.getRaceFace(_faceId);
		if (faceRef == null)
		{
			Debug.LogError("找不到faceId: " + _faceId + " 的WCGFaceInBattleRefObj! raceId:  " + _raceRef.raceId);
			return;
		}

		string fileNameIndex = faceRef.face_res.makeIndexName();
		WCGGBattleAddFaceLoadInfo faceLoadInfo = null;

		if (_m_dicFaceLoadInfoDic.ContainsKey(fileNameIndex))
		{
			faceLoadInfo = _m_dicFaceLoadInfoDic[fileNameIndex];
		}
		else
		{
			faceLoadInfo = new WCGGBattleAddFaceLoadInfo(faceRef.face_res);
			_m_dicFaceLoadInfoDic.Add(fileNameIndex, faceLoadInfo);
		}

		// addNewFace runs from the load callback. Each call for the same resource gets the same
		// cached load info.
		faceLoadInfo.load(() =>
		{
			WCGGGUIWndBattleFace.instance.addNewFace(_groupId, _faceId, faceLoadInfo);
		});
	}
}
