using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The instances of one audio prefab. The first instance, given by init once the prefab is
/// loaded, is the template of the others; a sound asked for before that waits for init. A free
/// (not playing) instance is reused; otherwise a copy is made, up to max_cache_count (no limit
/// when 0), past which the oldest instance is stopped and reused.
/// </summary>
public class WCGAudioCache
{
    private WCGAudioRefObj _m_rRef;
    private Transform _m_tRoot;
    private WCGAudioObject _m_aoTemplate;
    private List<WCGAudioObject> _m_lAudioObjList;
    /// <summary>
    /// The copies made here (of a live instance), destroyed by discard; the template belongs to
    /// its loader.
    /// </summary>
    private List<GameObject> _m_lCopyGoList;
    private List<Action<WCGAudioObject>> _m_lWaitActionList;
    private int _m_iNextStealIdx;

    public WCGAudioCache(WCGAudioRefObj _refObj, Transform _root)
    {
        _m_rRef = _refObj;
        _m_tRoot = _root;
        _m_aoTemplate = null;
        _m_lAudioObjList = new List<WCGAudioObject>();
        _m_lCopyGoList = new List<GameObject>();
        _m_lWaitActionList = new List<Action<WCGAudioObject>>();
        _m_iNextStealIdx = 0;
    }

    public WCGAudioRefObj refObj { get { return _m_rRef; } }

    public bool isInitialized()
    {
        return null != _m_aoTemplate;
    }

    public void init(WCGAudioObject _audioObj)
    {
        if (null == _audioObj || null == _audioObj.audioGo)
        {
            return;
        }

        _m_aoTemplate = _audioObj;
        _attach(_audioObj);

        List<Action<WCGAudioObject>> waitList = _m_lWaitActionList;
        _m_lWaitActionList = new List<Action<WCGAudioObject>>();
        for (int i = 0; i < waitList.Count; i++)
        {
            waitList[i](popAudioObj());
        }
    }

    /// <summary>
    /// Runs _action with an instance now, or once the prefab is loaded.
    /// </summary>
    public void dealAudioObj(Action<WCGAudioObject> _action)
    {
        if (null == _action)
        {
            return;
        }

        if (!isInitialized())
        {
            _m_lWaitActionList.Add(_action);
            return;
        }

        _action(popAudioObj());
    }

    public WCGAudioObject popAudioObj()
    {
        if (!isInitialized())
        {
            return null;
        }

        for (int i = 0; i < _m_lAudioObjList.Count; )
        {
            // An instance played under an object that was destroyed since is gone with it.
            if (null == _m_lAudioObjList[i].audioGo)
            {
                _m_lAudioObjList.RemoveAt(i);
                continue;
            }
            if (!_m_lAudioObjList[i].isPlaying)
            {
                return _m_lAudioObjList[i];
            }
            i++;
        }

        if (0 == _m_lAudioObjList.Count)
        {
            return null;
        }

        if (null == _m_rRef || _m_rRef.max_cache_count <= 0 || _m_lAudioObjList.Count < _m_rRef.max_cache_count)
        {
            GameObject copyGo = UnityEngine.Object.Instantiate(_m_lAudioObjList[0].audioGo);
            _m_lCopyGoList.Add(copyGo);
            WCGAudioObject copyObj = new WCGAudioObject(copyGo, _m_rRef);
            _attach(copyObj);
            return copyObj;
        }

        WCGAudioObject stealObj = _m_lAudioObjList[_m_iNextStealIdx % _m_lAudioObjList.Count];
        _m_iNextStealIdx = (_m_iNextStealIdx + 1) % _m_lAudioObjList.Count;
        stealObj.stop();
        return stealObj;
    }

    public void setVolumeScale(float _volumeScale)
    {
        for (int i = 0; i < _m_lAudioObjList.Count; i++)
        {
            _m_lAudioObjList[i].setVolumeScale(_volumeScale);
        }
    }

    public void stopAll()
    {
        _m_lWaitActionList.Clear();
        for (int i = 0; i < _m_lAudioObjList.Count; i++)
        {
            _m_lAudioObjList[i].stop();
        }
    }

    public void discard()
    {
        stopAll();
        for (int i = 0; i < _m_lCopyGoList.Count; i++)
        {
            GarvaFen.ALCommon.releaseGameObj(_m_lCopyGoList[i]);
        }
        _m_lCopyGoList.Clear();
        _m_lAudioObjList.Clear();
        _m_aoTemplate = null;
    }

    private void _attach(WCGAudioObject _audioObj)
    {
        if (null != _m_tRoot)
        {
            _audioObj.audioGo.transform.SetParent(_m_tRoot, false);
        }
        _m_lAudioObjList.Add(_audioObj);
    }
}
