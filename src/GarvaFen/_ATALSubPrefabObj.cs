using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A small prefab (a tag, a badge, a card) loaded and placed under a part of a window. It is
    /// hidden once loaded; show and hide play the mono's show and hide clips, and the object goes
    /// inactive when the hide clip ends (at once without one). discard destroys it.
    /// </summary>
    public abstract class _ATALSubPrefabObj<T> : _AALBasicLoadObj where T : ALBasicSubPrefabMono
    {
        protected T _m_tObj;
        private Transform _m_tParent;
        private bool _m_bIsShow;

        protected _ATALSubPrefabObj(Transform _parent)
        {
            _m_tParent = _parent;
            _m_tObj = null;
            _m_bIsShow = false;
        }

        //////////////////////////////////////////////////////////////////////////
        protected abstract string _monoAssetPath { get; }
        protected abstract string _monoObjName { get; }
        protected abstract ALResourceCore _resourceCore { get; }

        protected abstract void _onDiscard();
        protected abstract void _onHide();
        protected abstract void _onShow();
        protected abstract void _onInitDone();

        //////////////////////////////////////////////////////////////////////////
        protected override void _loadOp()
        {
            ALUIWndLoaderMgr.instance.loadPrefabObj(_monoAssetPath, _monoObjName, _m_tParent, _resourceCore, _onPrefabLoaded);
        }

        protected void _onPrefabLoaded(GameObject _go)
        {
            // Discarded while loading: the copy is not wanted any more.
            if (!isLoading)
            {
                ALCommon.releaseGameObj(_go);
                return;
            }

            _m_tObj = null == _go ? null : _go.GetComponent<T>();
            if (null == _m_tObj)
            {
                ALCommon.releaseGameObj(_go);
                _setLoadDone();
                return;
            }

            _go.SetActive(false);
            _m_bIsShow = false;

            _onInitDone();
            _setLoadDone();
        }

        //////////////////////////////////////////////////////////////////////////
        public void show()
        {
            if (null == _m_tObj || _m_bIsShow) return;

            _m_bIsShow = true;
            _m_tObj.gameObject.SetActive(true);
            _onShow();

            _playClip(_m_tObj.showAniName);
        }

        public void hide()
        {
            if (null == _m_tObj || !_m_bIsShow) return;

            _m_bIsShow = false;
            _onHide();

            AnimationClip hideClip = _playClip(_m_tObj.hideAniName);
            if (null == hideClip)
            {
                _m_tObj.gameObject.SetActive(false);
                return;
            }

            float hideTime = _m_tObj.hideAniTime < 0.001f ? hideClip.length : _m_tObj.hideAniTime;
            T hideObj = _m_tObj;
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
            {
                // Shown again, or discarded, while the clip played: nothing to hide.
                if (_m_bIsShow || hideObj != _m_tObj) return;
                _m_tObj.gameObject.SetActive(false);
            }), hideTime);
        }

        /// <summary>
        /// Plays the named clip of the mono's animation; null when there is no such clip.
        /// </summary>
        protected AnimationClip _playClip(string _aniName)
        {
            if (null == _m_tObj.objAnimation || string.IsNullOrEmpty(_aniName)) return null;

            AnimationClip curClip = _m_tObj.objAnimation.GetClip(_aniName);
            if (null != curClip)
            {
                _m_tObj.objAnimation.Play(_aniName, PlayMode.StopAll);
            }
            return curClip;
        }

        //////////////////////////////////////////////////////////////////////////
        protected override void _discard()
        {
            _m_bIsShow = false;
            _onDiscard();

            if (null != _m_tObj)
            {
                ALCommon.releaseGameObj(_m_tObj);
            }
            _m_tObj = null;
        }
    }
}
