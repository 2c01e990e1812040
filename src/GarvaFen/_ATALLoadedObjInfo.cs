/*
 * Tracks the load state and the hold count of one asset for an object core. The core finds or
 * makes the info and calls _load. Requests made before the asset arrives wait in a list and share
 * one loadAsset call, and _onAssetLoaded answers them all. Each hold made through _createResObj
 * adds a reference in its constructor, and that hold's discard takes the reference away through
 * _releaseRef.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// One resource object (main id, sub id) of an object core: loaded once from its asset bundle
    /// and shared by every _ATALObjResObj made from it; once the last of them is discarded, the
    /// object is let go (_onDiscard) and the core forgets it. A failed load gives each waiting
    /// delegate null.
    /// </summary>
    public abstract class _ATALLoadedObjInfo<T> where T : UnityEngine.Object
    {
        private int _m_iMainId;
        private int _m_iSubId;
        private T _m_oObj;
        private bool _m_bIsLoading;
        private int _m_iRefCount;
        /// <summary>
        /// Delegates waiting on the load under way. It is swapped for a fresh list before they are
        /// called, so a request made from inside a delegate does not change the list being walked.
        /// </summary>
        private List<Action<_ATALObjResObj<T>>> _m_lWaitDelegateList;

        protected abstract string _getAssetPath(int _mainId, int _subId);
        protected abstract string _getObjName(int _mainId, int _subId);
        protected abstract ALResourceCore _getALResourceCore();
        protected abstract _ATALObjCore<T> _getObjCore();
        protected abstract _ATALObjResObj<T> _createResObj();
        protected internal abstract T _cloneObj();
        protected internal abstract void _releaseCloneObj(T _obj);
        protected abstract void _onInitObj(T _obj);
        protected abstract void _onDiscard();

        protected _ATALLoadedObjInfo(ALBasicResIndexInfo _indexInfo)
            : this(_indexInfo.mainId, _indexInfo.subId)
        {
        }

        protected _ATALLoadedObjInfo(int _mainId, int _subId)
        {
            _m_iMainId = _mainId;
            _m_iSubId = _subId;
            _m_oObj = null;
            _m_bIsLoading = false;
            _m_iRefCount = 0;
            _m_lWaitDelegateList = new List<Action<_ATALObjResObj<T>>>();
        }

        public int mainId { get { return _m_iMainId; } }
        public int subId { get { return _m_iSubId; } }
        public T obj { get { return _m_oObj; } }

        protected internal void _load(Action<_ATALObjResObj<T>> _delegate)
        {
            // Already loaded: a new hold is made and given at once, with no asset call.
            if (null != _m_oObj)
            {
                _ATALObjResObj<T> _resObj = _createResObj();
                if (null != _delegate)
                {
                    _delegate(_resObj);
                }
                return;
            }

            _m_lWaitDelegateList.Add(_delegate);
            // A load is already running, so the delegate only waits for it. For example, three
            // quick requests give one loadAsset call and, later, three holds.
            if (_m_bIsLoading)
            {
                return;
            }
            _m_bIsLoading = true;
            _getALResourceCore().loadAsset(_getAssetPath(_m_iMainId, _m_iSubId), _onAssetLoaded);
        }

        protected internal void _addRef()
        {
            _m_iRefCount++;
        }

        protected internal void _releaseRef()
        {
            _m_iRefCount--;
            // Nothing happens while any hold is left. Nothing happens either when no object is
            // loaded, as after a failed load, which has already taken the info out of the core.
            if (_m_iRefCount > 0 || null == _m_oObj)
            {
                return;
            }
            _onDiscard();
            _m_oObj = null;
            // The core drops its entry only while that entry is still this info.
            _getObjCore()._removeLoadedObjInfo(this);
        }

        private void _onAssetLoaded(bool _isSuc, ALAssetBundleObj _assetObj)
        {
            // Cleared first, so a later _load can start a new load if this one failed.
            _m_bIsLoading = false;
            if (_isSuc && null != _assetObj)
            {
                _m_oObj = _assetObj.load(_getObjName(_m_iMainId, _m_iSubId)) as T;
            }

            List<Action<_ATALObjResObj<T>>> _list = _m_lWaitDelegateList;
            _m_lWaitDelegateList = new List<Action<_ATALObjResObj<T>>>();

            // The info leaves the core before the waiters get null. A retry from one of the
            // delegates therefore finds no entry, so the core makes a new info and starts a new
            // load.
            if (null == _m_oObj)
            {
                Debug.LogError("Load res obj: " + _getAssetPath(_m_iMainId, _m_iSubId) + " - " + _getObjName(_m_iMainId, _m_iSubId) + " fail!");
                _getObjCore()._removeLoadedObjInfo(this);
                for (int i = 0; i < _list.Count; i++)
                {
                    if (null != _list[i])
                    {
                        _list[i](null);
                    }
                }
                return;
            }

            // Runs once for each successful load, before any hold on the object exists.
            _onInitObj(_m_oObj);

            // Every waiter's hold is taken before any delegate runs, so one that discards at once
            // cannot let the object go under the others.
            _ATALObjResObj<T>[] _resObjs = new _ATALObjResObj<T>[_list.Count];
            for (int i = 0; i < _list.Count; i++)
            {
                _resObjs[i] = _createResObj();
            }
            for (int i = 0; i < _list.Count; i++)
            {
                if (null != _list[i])
                {
                    _list[i](_resObjs[i]);
                }
            }
        }
    }
}
