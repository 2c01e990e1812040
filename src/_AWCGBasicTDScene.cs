using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using GarvaFen;

/// <summary>
/// A 3D scene (the login backdrop, the lobby, a battle map) packed in its own asset bundle
/// (WCGBasicResIndexInfo: the bundle path and the scene's name). Only one such scene is loaded at a
/// time, so entering one quits the one entered before. The scene counts as entered from
/// enterScene on, and as inited once the load is done: then _onSceneInited runs and the done
/// delegates follow. Entering the scene that is entered again only waits for its load.
/// </summary>
public abstract class _AWCGBasicTDScene
{
    private static _AWCGBasicTDScene _g_curScene = null;

    private ALEnterStateInfo _m_esStateInfo;
    private WCGBasicResIndexInfo _m_riSceneIndex;
    private Action<float> _m_dProcessDelegate;
    // Raised on each entry and quit, so a load that ends after its scene was left is dropped.
    private long _m_lLoadSerialize;

    protected abstract ALResourceCore _resourceCore { get; }
    protected abstract void _onSceneInited();

    protected _AWCGBasicTDScene()
    {
        _m_esStateInfo = new ALEnterStateInfo();
        _m_riSceneIndex = null;
        _m_dProcessDelegate = null;
        _m_lLoadSerialize = 0;
    }

    public bool isEntered { get { return _m_esStateInfo.isEntered; } }
    public bool isInited { get { return _m_esStateInfo.isInited; } }

    public void enterScene(WCGBasicResIndexInfo _sceneIndex, Action _doneDelegate)
    {
        enterScene(_sceneIndex, null, _doneDelegate);
    }

    /// <summary>
    /// _processDelegate gets the load's progress, from 0 to 1, while it runs.
    /// </summary>
    public void enterScene(WCGBasicResIndexInfo _sceneIndex, Action<float> _processDelegate, Action _doneDelegate)
    {
        if (null == _sceneIndex)
        {
            Debug.LogError("TD scene: no scene index to enter!");
            return;
        }

        if (isEntered && _isSameScene(_sceneIndex))
        {
            regInitDelegate(_doneDelegate);
            return;
        }

        quitScene();
        if (null != _g_curScene && _g_curScene != this)
        {
            _g_curScene.quitScene();
        }
        _g_curScene = this;

        _m_riSceneIndex = _sceneIndex;
        _m_dProcessDelegate = _processDelegate;
        _m_esStateInfo.enter();
        regInitDelegate(_doneDelegate);

        long curSerialize = ++_m_lLoadSerialize;
        _dealProcess(0f);
        _resourceCore.loadAsset(_m_riSceneIndex.assetPath, (bool _isSuc, ALAssetBundleObj _assetObj) =>
        {
            if (curSerialize != _m_lLoadSerialize)
            {
                return;
            }

            if (!_isSuc)
            {
                Debug.LogError("Load TD Scene: " + _m_riSceneIndex.assetPath + " res file load fail!");
                return;
            }

            // The scene is loaded while its bundle is still open, that is within this delegate.
            _AALMonoMain.instance.StartCoroutine(_loadSceneCoroutine(curSerialize, SceneManager.LoadSceneAsync(_m_riSceneIndex.objName)));
        });
    }

    public void quitScene()
    {
        if (!isEntered)
        {
            return;
        }

        ++_m_lLoadSerialize;
        _m_esStateInfo.quit();
        _m_dProcessDelegate = null;
        if (_g_curScene == this)
        {
            _g_curScene = null;
        }

        _m_esStateInfo.dealQuitDelegates();
    }

    public void regInitDelegate(Action _delegate)
    {
        _m_esStateInfo.regInitDelegate(_delegate);
    }

    //------------------------------------------------------------------------------------------------------------------------
    private IEnumerator _loadSceneCoroutine(long _serialize, AsyncOperation _operation)
    {
        while (null != _operation && !_operation.isDone)
        {
            if (_serialize != _m_lLoadSerialize)
            {
                yield break;
            }

            _dealProcess(_operation.progress);
            yield return null;
        }

        if (_serialize != _m_lLoadSerialize)
        {
            yield break;
        }

        if (null == _operation)
        {
            Debug.LogError("Load TD Scene: " + _m_riSceneIndex.objName + " is not in " + _m_riSceneIndex.assetPath + "!");
            yield break;
        }

        _dealProcess(1f);
        _m_dProcessDelegate = null;

        if (!_m_esStateInfo.setInited())
        {
            yield break;
        }
        _onSceneInited();
        _m_esStateInfo.dealInitDelegates();
    }

    private void _dealProcess(float _process)
    {
        if (null != _m_dProcessDelegate)
        {
            _m_dProcessDelegate(_process);
        }
    }

    private bool _isSameScene(WCGBasicResIndexInfo _sceneIndex)
    {
        return null != _m_riSceneIndex
            && _m_riSceneIndex.assetPath == _sceneIndex.assetPath
            && _m_riSceneIndex.objName == _sceneIndex.objName;
    }
}
