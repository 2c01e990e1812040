/*
 * Base for a UI window whose Unity object is loaded asynchronously, then shown and hidden with
 * optional animation. _loadOp requests the asset through ALUIWndLoaderMgr; either _loadUIDelegate
 * overload builds the mono through _AALMonoMain, and _initMonoWnd stores its RectTransform,
 * deactivates it, applies notch offsets, then calls _onWndInitDone and _setLoadDone. showWnd and
 * hideWnd keep the _m_bIsShow flag, register or unregister the window's graphic raycasters, and
 * drive delayed texture loading tied to that flag. Subclasses supply the asset path, object name,
 * resource core, texture cache and lifecycle hooks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace GarvaFen
{
    public abstract class _ATALBasicUIWnd<T> : _AALBasicLoadObj, _IALBasicUIWndInterface where T:_AALBasicUIWndMono
    {
        private long _m_lSerialize;         //each object is unique,serialize number
        private long _m_lLoadSerialize;     //each load object is unique,serialize number

        protected T _m_monoWnd;
        protected RectTransform _m_rtRectTransform;

        /// <summary>
        /// Logical visibility: hideWnd clears it at once, while the object stays active until the
        /// hide animation ends.
        /// </summary>
        private bool _m_bIsShow;
        /// <summary>
        /// True while delayed textures are registered with the cache manager, so each add and
        /// remove happens once per shown period.
        /// </summary>
        private bool _m_bIsTextureLoaded;

        private EALUIWndLayer _m_eWndLayer = EALUIWndLayer.NORMAL;

        /// <summary>
        /// As a static field of a generic class, each closed type _ATALBasicUIWnd&lt;T&gt; has its
        /// own counter, so serials start at 1 per T.
        /// </summary>
        private static long _g_lSerialize = 1;

        //////////////////////////////////////////////////////////////////////////
        protected abstract void _onShowWnd();
        protected abstract void _onHideWnd();
        protected abstract void _onReset();
        protected abstract void _onDiscard();
        protected abstract void _onWndInitDone();

        //////////////////////////////////////////////////////////////////////////
        protected abstract string _monoAssetPath { get; }
        protected abstract string _monoObjName { get; }
        protected abstract ALResourceCore _resourceCore { get; }
        protected abstract Texture _defaultReplaceTexture { get; }
        protected abstract _AALUITextureCacheMgr _textureCacheMgr { get; }

        protected _ATALBasicUIWnd(EALUIWndLayer _layer)
        {
            _m_lSerialize = _g_lSerialize++;
            // -1 means no active load, and both load callbacks ignore results while it holds.
            _m_lLoadSerialize = -1;
            _m_eWndLayer = _layer;

            _m_bIsTextureLoaded = false;
        }

        //////////////////////////////////////////////////////////////////////////
        public long serialize { get { return _m_lSerialize; } }
        /// <summary>
        /// Reads activeSelf rather than _m_bIsShow, so it stays true during a hide animation until
        /// _realHideWnd deactivates the object.
        /// </summary>
        public bool isShow { get { return null == getGameObj() ? false : getGameObj().activeSelf; } }

        public EALUIWndLayer wndLayer { get { return _m_eWndLayer; } }

        public T wnd { get { return _m_monoWnd; } }
        public GameObject go { get { return null == _m_monoWnd ? null : _m_monoWnd.gameObject; } }
        public RectTransform rectTransform { get { return _m_rtRectTransform; } }

        //////////////////////////////////////////////////////////////////////////
        protected override void _loadOp()
        {
            _m_lLoadSerialize = _AALMonoMain.newObjSerialzie();

            // Without a resource core the load finishes with no mono, and later show and hide
            // calls return early through their null checks.
            if (null == _resourceCore)
            {
                _setLoadDone();
                return;
            }

            ALUIWndLoaderMgr.instance.loadAsset(_monoAssetPath, _monoObjName, _loadUIDelegate, null, _loadUIDelegate, _resourceCore);
        }

        //////////////////////////////////////////////////////////////////////////
        protected void _loadUIDelegate(bool _isSuc, ALAssetBundleObj _assetObj)
        {
            // _discard resets this to -1, so a load finishing after discard is dropped instead of
            // creating a mono.
            if (_m_lLoadSerialize == -1) return;

            if (!_isSuc)
            {
                Debug.LogError("Load GUI Assset: " + _monoAssetPath + " res file load fail!");

                _setLoadDone();
                return;
            }

            // The as cast yields null when the loaded mono is not a T, which _initMonoWnd then
            // reports as missing.
            _m_monoWnd = _AALMonoMain.instance.loadUI(_assetObj, _monoObjName, wndLayer) as T;
            _initMonoWnd();
        }
        protected void _loadUIDelegate(GameObject _go)
        {
            if (_m_lLoadSerialize == -1) return;

            if (null == _go)
            {
                Debug.LogError("Load GUI Assset: " + _monoAssetPath + " res file load fail!");

                _setLoadDone();
                return;
            }

            _m_monoWnd = _AALMonoMain.instance.loadUI(_go, _monoObjName, wndLayer) as T;
            _initMonoWnd();
        }

        protected void _initMonoWnd()
        {
            if (null == _m_monoWnd)
            {
                Debug.LogError("UI Wnd Asset: " + _monoAssetPath + " object: " + _monoObjName + " don't have Mono: " + typeof(T).ToString() + "!");

                _setLoadDone();
                return;
            }

            if (null != _m_monoWnd && null != _m_monoWnd.transform)
            {
                _m_rtRectTransform = _m_monoWnd.transform.GetComponent<RectTransform>();
            }

            if (null != _m_monoWnd.gameObject)
            {
                // Loaded windows start inactive; only showWnd activates them.
                _m_monoWnd.gameObject.SetActive(false);
            }
            _m_bIsShow = false;

            // When forceLiuHai is set, each non-null entry in iphoneXSetUIObj receives the
            // window's iphoneXOffsetMax and iphoneXOffsetMin.
            if (_AALMonoMain.instance.forceLiuHai && _m_monoWnd.iphoneXSetUIObj != null)
            {
                for (int i = 0; i < _m_monoWnd.iphoneXSetUIObj.Count; ++i)
                {
                    var item = _m_monoWnd.iphoneXSetUIObj[i];
                    if (null == item)
                    {
                        continue;
                    }

                    item.offsetMax = _m_monoWnd.iphoneXOffsetMax;
                    item.offsetMin = _m_monoWnd.iphoneXOffsetMin;
                }
            }

            // Subclass setup runs before the load is marked done.
            _onWndInitDone();
            _setLoadDone();
        }

        //////////////////////////////////////////////////////////////////////////
        public GameObject getGameObj()
        {
            return null == _m_monoWnd ? null : _m_monoWnd.gameObject;
        }

        //////////////////////////////////////////////////////////////////////////
        public virtual void showWnd()
        {
            showWnd(null);
        }
        public virtual void showWnd(System.Action _delegate)
        {
            if (null == getGameObj())
            {
                if (null != _delegate) _delegate();

                return;
            }

            // A repeated show only runs the callback, so raycasters are not registered twice.
            if (_m_bIsShow)
            {
                if (null != _delegate) _delegate();
                return;
            }

            getGameObj().SetActive(true);
            _m_bIsShow = true;

            if (null != wnd.uiGraphicRaycasterList && wnd.uiGraphicRaycasterList.Count > 0)
            {
                for (int i = 0; i < wnd.uiGraphicRaycasterList.Count; ++i)
                {
                    if (null == wnd.uiGraphicRaycasterList[i])
                    {
                        continue;
                    }

                    _AALMonoMain.instance.regGraphic(wnd.uiGraphicRaycasterList[i]);
                }
            }

            // Runs after the flag is set because checkAndLoadDelayTexture returns early while not
            // shown.
            checkAndLoadDelayTexture();
            _onShowWnd();

            // Show passes no completion action; _delegate fires after showAniTime, or after the
            // clip length when that time is below 0.001.
            _dealAniAction(wnd.showAniName, wnd.showAniTime, _delegate, null);
        }

        //////////////////////////////////////////////////////////////////////////
        public virtual void hideWnd()
        {
            hideWnd(null);
        }
        public virtual void hideWnd(System.Action _delegate)
        {
            if (null == getGameObj())
            {
                if (null != _delegate) _delegate();

                return;
            }

            // Hiding a hidden window only runs the callback, keeping raycaster unregistration
            // paired with registration.
            if (!_m_bIsShow)
            {
                if (null != _delegate) _delegate();

                return;
            }
            // Cleared before the animation, so a showWnd during the hide animation sees the window
            // hidden and proceeds.
            _m_bIsShow = false;

            if (null != wnd.uiGraphicRaycasterList && wnd.uiGraphicRaycasterList.Count > 0)
            {
                for (int i = 0; i < wnd.uiGraphicRaycasterList.Count; ++i)
                {
                    if (null == wnd.uiGraphicRaycasterList[i])
                    {
                        continue;
                    }

                    _AALMonoMain.instance.unregGraphic(wnd.uiGraphicRaycasterList[i]);
                }
            }

            _onHideWnd();

            if (null == wnd)
            {
                if (null != _delegate) _delegate();

                return;
            }

            // Deactivation is deferred to _realHideWnd, scheduled at the clip's full length.
            _dealAniAction(wnd.hideAniName, wnd.hideAniTime, _delegate, _realHideWnd);
        }
        protected void _realHideWnd()
        {
            discardAllDelayTexture();

            // If showWnd ran again during the hide animation, the object stays active.
            if (_m_bIsShow)
            {
                return;
            }

            if (null == getGameObj())
            {
                return;
            }

            if (!getGameObj().activeSelf)
            {
                return;
            }

            getGameObj().SetActive(false);
        }

        //////////////////////////////////////////////////////////////////////////
        public virtual void resetWnd()
        {
            // _onReset runs immediately, possibly before a hide animation has finished.
            hideWnd();
            _onReset();
        }

        //////////////////////////////////////////////////////////////////////////
        protected override void _discard()
        {
            // Cleared first so any pending load callback is ignored.
            _m_lLoadSerialize = -1;

            hideWnd();
            // hideWnd has already cleared _m_bIsShow, so textures are released now instead of
            // waiting for _realHideWnd.
            discardAllDelayTexture();
            _onDiscard();

            if (null != _m_monoWnd)
            {
                ALCommon.releaseGameObj(_m_monoWnd);
            }

            // A _realHideWnd still scheduled from hideWnd later finds no game object and returns.
            _m_monoWnd = null;
            _m_rtRectTransform = null;
        }

        //////////////////////////////////////////////////////////////////////////
        public void checkAndLoadDelayTexture()
        {
            if (_m_bIsTextureLoaded) return;
            if (!_m_bIsShow) return;

            // Set before the null checks, so a missing list or cache manager still counts as
            // loaded until the next discard.
            _m_bIsTextureLoaded = true;

            var curTextureCacheMgr = _textureCacheMgr;
            if (null == wnd || null == wnd.delayLoadTextureList || null == curTextureCacheMgr) return;

            ALDelayLoadTextureWndMono curMonoLoader = null;
            for (int i = 0; i < wnd.delayLoadTextureList.Count; ++i)
            {
                curMonoLoader = wnd.delayLoadTextureList[i];
                if (null == curMonoLoader) continue;

                // Each loader shows the default texture until the cache manager calls back
                // setTexture for its indexInfo.
                curMonoLoader.setTexture(_defaultReplaceTexture);
                curTextureCacheMgr.addTexture(curMonoLoader.indexInfo, curMonoLoader.setTexture);
            }

        }

        public void discardAllDelayTexture()
        {
            if (!_m_bIsTextureLoaded) return;
            // Textures are kept while shown; _realHideWnd and _discard call this once the flag is
            // false.
            if (_m_bIsShow) return;

            _m_bIsTextureLoaded = false;

            var curTextureCacheMgr = _textureCacheMgr;
            if (null == wnd || null == wnd.delayLoadTextureList || null == curTextureCacheMgr) return;

            ALDelayLoadTextureWndMono curMonoLoader = null;
            for (int i = 0; i < wnd.delayLoadTextureList.Count; ++i)
            {
                curMonoLoader = wnd.delayLoadTextureList[i];
                if (null == curMonoLoader) continue;

                curMonoLoader.setTexture(_defaultReplaceTexture);
                // Resets to the default texture and withdraws the pending request registered in
                // checkAndLoadDelayTexture.
                curTextureCacheMgr.removeLoadTextureReq(curMonoLoader.indexInfo, curMonoLoader.setTexture);
            }

        }

        //////////////////////////////////////////////////////////////////////////
        protected void _dealAniAction(string _aniName, float _delayTime, System.Action _doneAction, System.Action _aniDoneAction)
        {
            if (null != wnd && null != wnd.wndAnimation)
            {
                AnimationClip curAniClip = wnd.wndAnimation.GetClip(_aniName);
                if (null != curAniClip)
                {
                    float fDelayCallBackTime = _delayTime;
                    if (fDelayCallBackTime < 0.001f)
                    {
                        // A near-zero delay means wait for the whole clip: with delay 0 and a 0.5
                        // s clip, both tasks fire at 0.5 s; with delay 0.2, _doneAction fires at
                        // 0.2 s and _aniDoneAction at 0.5 s.
                        fDelayCallBackTime = curAniClip.length;
                    }

                    wnd.wndAnimation.Play(_aniName, PlayMode.StopAll);
                    ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_doneAction), fDelayCallBackTime);
                    ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(_aniDoneAction), curAniClip.length);
                    return;
                }
            }

            // Without an animation component or a matching clip, both actions run immediately,
            // done action first.
            if (null != _doneAction) _doneAction();
            if (null != _aniDoneAction) _aniDoneAction();
        }
    }
}
