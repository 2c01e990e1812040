using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A window loaded from its own prefab and placed under a part of another window (_parent)
    /// instead of on a layer. Once loaded it is a window as any: hidden until showWnd, destroyed by
    /// discard.
    /// </summary>
    public abstract class _ATALBasicLoadPrefabSubUIWnd<T> : _ATALBasicUIWnd<T> where T : _AALBasicUIWndMono
    {
        private Transform _m_tParent;

        protected _ATALBasicLoadPrefabSubUIWnd(Transform _parent)
            : base(EALUIWndLayer.NONE)
        {
            _m_tParent = _parent;
        }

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

            if (null == _go)
            {
                _setLoadDone();
                return;
            }

            _m_monoWnd = _go.GetComponent<T>();
            if (null == _m_monoWnd)
            {
                ALCommon.releaseGameObj(_go);
            }
            _initMonoWnd();
        }
    }
}
