/*
 * Manages battle audio on top of the base player audio manager through one lazily created shared
 * instance. Scene-owned AudioSources are registered as wild audio, tagged as normal or background
 * music, and follow the game volume settings at registration and in the volume-change overrides.
 * preload caches an audio object per merged resource id and fills the cache entry once the
 * asynchronous load returns. RefreshPlayingWithScreen recomputes the play center point from the
 * camera, and _reset clears the registrations for a single battle.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 战斗音效管理器
/// 一级：关卡相关的音效管理
/// 第二级：战斗 对战中的音效管理
/// </summary>
public class WCGBattlePlayAudioMgr : WCGBasePlayerAudioMgr
{
	/// <summary>
	/// 类静态变量,音效管理器实例
	/// </summary>
	private static WCGBattlePlayAudioMgr _g_instance;
	/// <summary>
	/// Registered scene audio sources; entries are added by regWildAudio, removed by unRegWildAudio
	/// and cleared by _reset.
	/// </summary>
	private List<WCGBattleWildAudioInfo> _m_lWildAudioList;
	public WCGBattlePlayAudioMgr(string _rootName):base(_rootName)
	{
		_m_lWildAudioList = new List<WCGBattleWildAudioInfo>();
	}
	/// <summary>
	/// 音效管理器实例
	/// </summary>
	public static WCGBattlePlayAudioMgr instance
	{
		get
		{
			if (_g_instance == null)
			{
				// Created on first access with a fixed root name; later accesses return the same
				// object.
				_g_instance = new WCGBattlePlayAudioMgr("battle_audio_root");
			}
			return _g_instance;
		}
	}
	public void regWildAudio(AudioSource _wildAudio, EWCGWildAudioType _wildType)
	{
		if(_wildAudio == null || _m_lWildAudioList == null)
		{
			return;
		}
		WCGBattleWildAudioInfo wildAudioInfo = new WCGBattleWildAudioInfo(_wildAudio, _wildType);
		_m_lWildAudioList.Add(wildAudioInfo);
		// NORMAL_MUSIC follows usingAudio/audioValue and every other type follows the background
		// settings; for example a source registered at volume 0.8 with audioValue 0.5 plays at
		// 0.4.
		if(_wildType == EWCGWildAudioType.NORMAL_MUSIC)
		{
			if(WCGGameSetting.instance.usingAudio)
			{
				wildAudioInfo.chgVolueScale(WCGGameSetting.instance.audioValue);
			}
			else
			{
				wildAudioInfo.setVolue(0);
			}
		}
		else
		{
			if(WCGGameSetting.instance.usingBgAudio)
			{
				wildAudioInfo.chgVolueScale(WCGGameSetting.instance.bgAudioValue);
			}
			else
			{
				wildAudioInfo.setVolue(0);
			}
		}
	}
	public void unRegWildAudio(AudioSource _wildAudio)
	{
		if(_wildAudio == null || _m_lWildAudioList == null)
		{
			return;
		}
		WCGBattleWildAudioInfo wildAudioInfo;
		for(int i = 0; i < _m_lWildAudioList.Count; i++)
		{
			wildAudioInfo = _m_lWildAudioList[i];
			if(wildAudioInfo == null)
			{
				continue;
			}
			if(wildAudioInfo.audioSource == _wildAudio)
			{
				// Only the first matching entry is removed, and returning right away keeps the
				// loop from running on the changed list.
				_m_lWildAudioList.Remove(wildAudioInfo);
				return;
			}
		}
	}
	private void stopWildAudio()
	{
		if(_m_lWildAudioList == null)
		{
			return;
		}
		WCGBattleWildAudioInfo wildAudioInfo;
		for(int i = 0; i < _m_lWildAudioList.Count; i++)
		{
			wildAudioInfo = _m_lWildAudioList[i];
			if(wildAudioInfo == null)
			{
				continue;
			}
			wildAudioInfo.stop();
		}
	}
	public void RefreshPlayingWithScreen()
	{
		Vector2 screenCenterVec = new Vector2(Screen.width/2f, Screen.height/2f);
		Ray rayTmp = WCGCameraController.instance.controlCamera.ScreenPointToRay(screenCenterVec);
		Vector3 dirVec = WCGCameraController.instance.controlCamera.transform.forward.normalized;
		Vector3 tmpPos = rayTmp.GetPoint(0);
		// Slides the screen-center ray origin along the camera's forward direction until y is 0;
		// with origin y 10 and forward y -0.5 the factor is 10 / -0.5 = -20, so the point moves 20
		// units forward and lands at y 0.
		_m_vAudioPlayCenterPos = tmpPos - dirVec * ((tmpPos.y) /dirVec.y );
	}
	public void preload(WCGAudioRefObj _refObj, System.Action _loadDelegate)
	{
		if(_refObj == null)
		{
			if(_loadDelegate != null)
			{
				_loadDelegate();
			}
			return;
		}
		// Main and sub ids are merged into one key for the cache dictionary.
		long resId = ALCommon.mergeInt(_refObj.resIndex.mainId, _refObj.resIndex.subId);
		// A key present here may still be loading; the callback then runs at once without waiting
		// for that load.
		if(_m_dicAudioCache.ContainsKey(resId))
		{
			//已存在，无需继续缓存
			if(_loadDelegate != null)
			{
				_loadDelegate();
			}
			return;
		}
		WCGAudioCache cacheObj = new WCGAudioCache(_refObj, _m_goRootGo.transform);
		// The entry is added before loading starts, so a second preload for the same id does not
		// start another load.
		_m_dicAudioCache.Add(resId, cacheObj);
		WCGGAudioResCore.instance.loadObj(_refObj.resIndex, delegate(_ATALObjResObj<GameObject> resObj){
			// If the entry was already filled by other logic, the newly loaded resource is
			// discarded and the existing object kept.
			if(cacheObj.isInitialized())
			{
				//已被其他逻辑初始化成功了，无需处理多余经过读取的结果
				resObj.discard();
				if(_loadDelegate != null)
				{
					_loadDelegate();
				}
				return;
			}
			//还未初始化成功，保证能使用ObjPool
			GameObject unitNew = resObj.createObj(_m_alResObjList);
			WCGAudioObject audioObj = new WCGAudioObject(unitNew, _refObj);
			cacheObj.init(audioObj);
			if(_loadDelegate != null)
			{
				_loadDelegate();
			}
		});
	}
	// ============================ 重写模板方法 ============================
	public override void _stopAudioWithAudioID()
	{
	}
	public override void _reset()
	{
		//针对单个战斗情况下的数据重置
		_m_lWildAudioList.Clear();
	}
	public override void _discard()
	{
		//针对单个战斗情况下的数据卸载
		
	}
	public override void _stopAllAudio()
	{
		stopWildAudio();
	}
	public override void _chgBgAudioValue(bool _isUsingAudio, float _value)
	{
		if(_m_lWildAudioList != null)
		{
			WCGBattleWildAudioInfo wildAudioInfo;
			for(int i = 0; i < _m_lWildAudioList.Count; i++)
			{
				wildAudioInfo = _m_lWildAudioList[i];
				// Only BG_MUSIC entries are changed here; _chgAudioValue does the same for
				// NORMAL_MUSIC entries.
				if(wildAudioInfo == null || wildAudioInfo.wildAudioType != EWCGWildAudioType.BG_MUSIC)
				{
					continue;
				}
				if(_isUsingAudio)
				{
					wildAudioInfo.chgVolueScale(_value);
				}
				else
				{
					wildAudioInfo.setVolue(0);
				}
			}
		}
	}
	public override void _chgAudioValue(bool _isUsingAudio, float _value)
	{
		if(_m_lWildAudioList != null)
		{
			WCGBattleWildAudioInfo wildAudioInfo;
			for(int i = 0; i < _m_lWildAudioList.Count; i++)
			{
				wildAudioInfo = _m_lWildAudioList[i];
				if(wildAudioInfo == null || wildAudioInfo.wildAudioType != EWCGWildAudioType.NORMAL_MUSIC)
				{
					continue;
				}
				if(_isUsingAudio)
				{
					wildAudioInfo.chgVolueScale(_value);
				}
				else
				{
					wildAudioInfo.setVolue(0);
				}
			}
		}
	}
	public override void _playOneShotClip(List<long> _resIdList, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyRef)
	{
		// Picks a random id from the list, which must not be empty; with a skin property the
		// chosen id is first passed through getReplaceAudioID.
		WCGBattlePlayOneAudioMonoTask.dealAction(_skinPropertyRef == null ?_resIdList[rnd.Next(0, _resIdList.Count)] : _skinPropertyRef.getReplaceAudioID(_resIdList[rnd.Next(0, _resIdList.Count)]), _parent, _vec);
	}
	public override void _playOneShotClip(long _resId, Transform _parent, Vector3 _vec)
	{
		
	}
}
