using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 音效管理器基类: plays the audio table's sounds (WCGAudioRefObj, by id) from instances of their
/// prefabs, kept per prefab in a WCGAudioCache under one root object. One-shot sounds and clips
/// follow the sound setting (on/off, volume), the background music the music setting. A prefab is
/// loaded the first time one of its sounds is asked for, and the sound plays once it is in. The
/// _-prefixed methods are the hooks of a particular manager.
/// </summary>
public abstract class WCGBasePlayerAudioMgr
{
    protected GameObject _m_goRootGo;
    /// <summary>
    /// Holds the prefab instances made by the loaders until discard.
    /// </summary>
    protected ALResObjListContainer _m_alResObjList;
    /// <summary>
    /// The caches, keyed by the merged main and sub id of their prefab.
    /// </summary>
    protected Dictionary<long, WCGAudioCache> _m_dicAudioCache;
    protected System.Random rnd;
    /// <summary>
    /// The ground point at the screen centre, where a battle listens from.
    /// </summary>
    protected Vector3 _m_vAudioPlayCenterPos;

    private Dictionary<long, WCGAudioObject> _m_dicPlayingClip;
    private long _m_lClipSerialize;
    private long _m_lBgMusicResId;
    private WCGAudioObject _m_aoBgMusic;

    protected WCGBasePlayerAudioMgr(string _rootName)
    {
        _m_goRootGo = new GameObject(_rootName);
        Object.DontDestroyOnLoad(_m_goRootGo);
        _m_alResObjList = new ALResObjListContainer();
        _m_dicAudioCache = new Dictionary<long, WCGAudioCache>();
        rnd = new System.Random();
        _m_vAudioPlayCenterPos = Vector3.zero;
        _m_dicPlayingClip = new Dictionary<long, WCGAudioObject>();
        _m_lClipSerialize = 0;
        _m_lBgMusicResId = 0;
        _m_aoBgMusic = null;
    }

    // ============================ 模板方法 ============================
    public abstract void _stopAudioWithAudioID();
    public abstract void _reset();
    public abstract void _discard();
    public abstract void _stopAllAudio();
    public abstract void _chgBgAudioValue(bool _isUsingAudio, float _value);
    public abstract void _chgAudioValue(bool _isUsingAudio, float _value);
    public abstract void _playOneShotClip(List<long> _resIdList, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyRef);
    public abstract void _playOneShotClip(long _resId, Transform _parent, Vector3 _vec);

    // ============================ 播放 ============================
    /// <summary>
    /// Plays sound _resId once under _parent at _vec; nothing when sounds are off or the id is not
    /// in the table.
    /// </summary>
    public void playOneShotClip(long _resId, Transform _parent, Vector3 _vec)
    {
        _playOneShotClip(_resId, _parent, _vec);
        if (!WCGGameSetting.instance.usingAudio)
        {
            return;
        }

        _dealAudioObj(_resId, (WCGAudioObject _audioObj) =>
        {
            _audioObj.play(null == _parent ? _m_goRootGo.transform : _parent, _vec, WCGGameSetting.instance.audioValue);
        });
    }

    /// <summary>
    /// Plays one sound of the list, which the manager picks (with the skin's replacement).
    /// </summary>
    public void playOneShotClip(List<long> _resIdList, Transform _parent, Vector3 _vec, WCGSkinPropertyRefObj _skinPropertyRef)
    {
        if (null == _resIdList || _resIdList.Count == 0)
        {
            return;
        }

        _playOneShotClip(_resIdList, _parent, _vec, _skinPropertyRef);
    }

    /// <summary>
    /// Plays sound _resId at the root and returns the id of this play for stopClip (0 when sounds
    /// are off or the id is not in the table).
    /// </summary>
    public long playClip(long _resId)
    {
        if (!WCGGameSetting.instance.usingAudio || null == _getRef(_resId))
        {
            return 0;
        }

        long insId = ++_m_lClipSerialize;
        _dealAudioObj(_resId, (WCGAudioObject _audioObj) =>
        {
            _m_dicPlayingClip[insId] = _audioObj;
            _audioObj.play(_m_goRootGo.transform, _m_goRootGo.transform.position, WCGGameSetting.instance.audioValue);
            _fadeIn(_audioObj, WCGGameSetting.instance.audioValue);
        });
        return insId;
    }

    /// <summary>
    /// Stops the play playClip answered _insId, fading it out when its sound has a fade time.
    /// </summary>
    public void stopClip(long _insId)
    {
        WCGAudioObject audioObj = null;
        if (!_m_dicPlayingClip.TryGetValue(_insId, out audioObj))
        {
            return;
        }

        _m_dicPlayingClip.Remove(_insId);
        _fadeOut(audioObj);
    }

    /// <summary>
    /// Stops every instance of the listed sounds.
    /// </summary>
    public void stopAudioWithAudioID(List<long> _resIdList)
    {
        if (null != _resIdList)
        {
            for (int i = 0; i < _resIdList.Count; i++)
            {
                WCGAudioCache cache = _getCache(_getRef(_resIdList[i]));
                if (null != cache)
                {
                    cache.stopAll();
                }
            }
        }

        _stopAudioWithAudioID();
    }

    // ============================ 背景音乐 ============================
    /// <summary>
    /// Plays sound _resId as the background music in place of the current one; the same music
    /// still playing goes on.
    /// </summary>
    public void playBackgroundMusic(long _resId)
    {
        if (_resId == _m_lBgMusicResId && null != _m_aoBgMusic && _m_aoBgMusic.isPlaying)
        {
            return;
        }

        stopBackgroundMusic();
        if (null == _getRef(_resId))
        {
            return;
        }

        _m_lBgMusicResId = _resId;
        _dealAudioObj(_resId, (WCGAudioObject _audioObj) =>
        {
            // A newer music asked for while this one loaded wins.
            if (_m_lBgMusicResId != _resId)
            {
                return;
            }

            _m_aoBgMusic = _audioObj;
            _audioObj.play(_m_goRootGo.transform, _m_goRootGo.transform.position, _bgVolumeScale);
            _fadeIn(_audioObj, _bgVolumeScale);
        });
    }

    public void stopBackgroundMusic()
    {
        WCGAudioObject bgMusic = _m_aoBgMusic;
        _m_aoBgMusic = null;
        _m_lBgMusicResId = 0;
        if (null != bgMusic)
        {
            _fadeOut(bgMusic);
        }
    }

    /// <summary>
    /// Sets the background music's volume from the music setting again.
    /// </summary>
    public void refreshBgmState()
    {
        if (null != _m_aoBgMusic)
        {
            _m_aoBgMusic.setVolumeScale(_bgVolumeScale);
        }
    }

    // ============================ 设置 ============================
    public void chgBgAudioValue(bool _isUsingAudio, float _value)
    {
        if (null != _m_aoBgMusic)
        {
            _m_aoBgMusic.setVolumeScale(_isUsingAudio ? _value : 0);
        }

        _chgBgAudioValue(_isUsingAudio, _value);
    }

    public void chgAudioValue(bool _isUsingAudio, float _value)
    {
        foreach (WCGAudioCache cache in _m_dicAudioCache.Values)
        {
            if (null != _m_aoBgMusic && cache.refObj == _m_aoBgMusic.refObj)
            {
                continue;
            }

            cache.setVolumeScale(_isUsingAudio ? _value : 0);
        }

        _chgAudioValue(_isUsingAudio, _value);
    }

    // ============================ 停止与清理 ============================
    public void stopAllAudio()
    {
        foreach (WCGAudioCache cache in _m_dicAudioCache.Values)
        {
            cache.stopAll();
        }
        _m_dicPlayingClip.Clear();
        _m_aoBgMusic = null;
        _m_lBgMusicResId = 0;

        _stopAllAudio();
    }

    /// <summary>
    /// Stops every sound and forgets the plays; the loaded prefabs stay.
    /// </summary>
    public void reset()
    {
        stopAllAudio();
        _reset();
    }

    /// <summary>
    /// Stops every sound and lets the loaded prefabs go.
    /// </summary>
    public void discard()
    {
        stopAllAudio();
        foreach (WCGAudioCache cache in _m_dicAudioCache.Values)
        {
            cache.discard();
        }
        _m_dicAudioCache.Clear();
        _m_alResObjList.discard();

        _discard();
    }

    // ============================ 内部 ============================
    private float _bgVolumeScale
    {
        get { return WCGGameSetting.instance.usingBgAudio ? WCGGameSetting.instance.bgAudioValue : 0; }
    }

    private WCGAudioRefObj _getRef(long _resId)
    {
        return WCGSingleton<WCGRefCoreMgr>.instance.audioMap.getRef(_resId);
    }

    private WCGAudioCache _getCache(WCGAudioRefObj _refObj)
    {
        if (null == _refObj || null == _refObj.resIndex)
        {
            return null;
        }

        WCGAudioCache cache = null;
        _m_dicAudioCache.TryGetValue(ALCommon.mergeInt(_refObj.resIndex.mainId, _refObj.resIndex.subId), out cache);
        return cache;
    }

    /// <summary>
    /// Runs _action with a free instance of sound _resId, loading its prefab first when needed. A
    /// prefab that fails to load drops the sounds that waited for it.
    /// </summary>
    private void _dealAudioObj(long _resId, System.Action<WCGAudioObject> _action)
    {
        WCGAudioRefObj refObj = _getRef(_resId);
        if (null == refObj || null == refObj.resIndex)
        {
            return;
        }

        WCGAudioCache cache = _getCache(refObj);
        if (null == cache)
        {
            long cacheKey = ALCommon.mergeInt(refObj.resIndex.mainId, refObj.resIndex.subId);
            cache = new WCGAudioCache(refObj, _m_goRootGo.transform);
            _m_dicAudioCache.Add(cacheKey, cache);
            WCGGAudioResCore.instance.loadObj(refObj.resIndex, (_ATALObjResObj<GameObject> _resObj) =>
            {
                if (null == _resObj)
                {
                    // Forgotten, so that a later sound tries the load again.
                    cache.stopAll();
                    _m_dicAudioCache.Remove(cacheKey);
                    return;
                }
                if (cache.isInitialized())
                {
                    _resObj.discard();
                    return;
                }
                cache.init(new WCGAudioObject(_resObj.createObj(_m_alResObjList), refObj));
                _resObj.discard();
            });
        }

        cache.dealAudioObj((WCGAudioObject _audioObj) =>
        {
            if (null != _audioObj)
            {
                _action(_audioObj);
            }
        });
    }

    private void _fadeIn(WCGAudioObject _audioObj, float _volumeScale)
    {
        if (null == _audioObj.refObj || _audioObj.refObj.fade_in_time <= 0)
        {
            return;
        }

        float tarVolume = (_audioObj.refObj.fade_in_tar_value > 0 ? _audioObj.refObj.fade_in_tar_value : _audioObj.baseVolume) * _volumeScale;
        WCGAudioVolueFadeInTask.dealAction(_audioObj.audioSource, _audioObj.refObj.fade_in_time, tarVolume);
    }

    private void _fadeOut(WCGAudioObject _audioObj)
    {
        if (null == _audioObj.refObj || _audioObj.refObj.fade_out_time <= 0)
        {
            _audioObj.stop();
            return;
        }

        WCGAudioVolueFadeOutTask.dealAction(_audioObj.audioSource, _audioObj.refObj.fade_out_time);
    }
}
