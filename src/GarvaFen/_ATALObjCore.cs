/*
 * Keeps one _ATALLoadedObjInfo for each (main id, sub id) in a map keyed by ALCommon.mergeInt of
 * the pair. An info is made on the first request for its pair, and it removes itself when its load
 * fails or its last hold is released. Every request goes through the info's _load, which answers
 * at once or waits for the load.
 */
using System;
using System.Collections.Generic;

namespace GarvaFen
{
    /// <summary>
    /// Loads resource objects by (main id, sub id) and hands each requester its own hold
    /// (_ATALObjResObj); one loaded info per pair is shared while any hold is kept.
    /// </summary>
    public abstract class _ATALObjCore<T> where T : UnityEngine.Object
    {
        private Dictionary<long, _ATALLoadedObjInfo<T>> _m_dLoadedInfoMap = new Dictionary<long, _ATALLoadedObjInfo<T>>();

        protected abstract _ATALLoadedObjInfo<T> _createLoadedObjInfo(int _mainId, int _subId);

        protected _ATALObjCore() { }

        public void loadObj(int _mainId, int _subId, Action<_ATALObjResObj<T>> _delegate)
        {
            long _key = ALCommon.mergeInt(_mainId, _subId);
            _ATALLoadedObjInfo<T> _info = null;
            // First request for the pair: the info goes into the map before _load. Requests that
            // arrive during the load then find it and wait on the same load.
            if (!_m_dLoadedInfoMap.TryGetValue(_key, out _info))
            {
                _info = _createLoadedObjInfo(_mainId, _subId);
                _m_dLoadedInfoMap.Add(_key, _info);
            }
            _info._load(_delegate);
        }

        public void loadObj(ALBasicResIndexInfo _indexInfo, Action<_ATALObjResObj<T>> _delegate)
        {
            // A null index is answered with null at once, as a failed load would be.
            if (null == _indexInfo)
            {
                if (null != _delegate)
                {
                    _delegate(null);
                }
                return;
            }
            loadObj(_indexInfo.mainId, _indexInfo.subId, _delegate);
        }

        protected internal void _removeLoadedObjInfo(_ATALLoadedObjInfo<T> _info)
        {
            long _key = ALCommon.mergeInt(_info.mainId, _info.subId);
            _ATALLoadedObjInfo<T> _cur = null;
            // Removes the entry only when it is this very info, so a stale info cannot drop a
            // newer one made for the same pair.
            if (_m_dLoadedInfoMap.TryGetValue(_key, out _cur) && _cur == _info)
            {
                _m_dLoadedInfoMap.Remove(_key);
            }
        }
    }
}
