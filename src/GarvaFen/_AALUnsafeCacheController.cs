using System.Collections.Generic;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A pool of items made from one template. init makes the first minCount items; popItem hands
    /// out a pooled item or, with the pool empty, makes addCount new ones; pushBackCacheItem resets
    /// the item and pools it, or discards it once maxCount items are pooled. More than maxCount items
    /// alive at once is logged as a warning with _warningTxt. No checks and no locks: for items that
    /// the main loop alone pops and pushes.
    /// </summary>
    public abstract class _AALUnsafeCacheController<T, TT> where T : class
    {
        private int _m_iMinCount;
        private int _m_iMaxCount;
        private int _m_iAddCount;
        private TT _m_tTemplate;
        private int _m_iAliveCount;
        protected List<T> _m_lCacheList;

        protected abstract T _createItem(TT _template);
        protected abstract string _warningTxt { get; }
        protected abstract void _discardItem(T _item);
        protected abstract void _onInit(TT _template);
        protected abstract void _resetItem(T _item);
        protected virtual void _discard() { }

        protected _AALUnsafeCacheController(int _minCount, int _maxCount)
            : this(_minCount, _maxCount, 1)
        {
        }

        protected _AALUnsafeCacheController(int _minCount, int _maxCount, int _addCount)
        {
            _m_iMinCount = _minCount;
            _m_iMaxCount = _maxCount;
            _m_iAddCount = _addCount < 1 ? 1 : _addCount;
            _m_iAliveCount = 0;
            _m_lCacheList = new List<T>();
        }

        public virtual void init(TT _template)
        {
            _m_tTemplate = _template;
            _onInit(_template);
            _addItems(_m_iMinCount);
        }

        public virtual T popItem()
        {
            if (_m_lCacheList.Count <= 0)
            {
                _addItems(_m_iAddCount);
                if (_m_lCacheList.Count <= 0)
                {
                    return null;
                }
            }
            T _item = _m_lCacheList[_m_lCacheList.Count - 1];
            _m_lCacheList.RemoveAt(_m_lCacheList.Count - 1);
            return _item;
        }

        public virtual void pushBackCacheItem(T _item)
        {
            if (null == _item)
            {
                return;
            }
            if (_m_lCacheList.Count >= _m_iMaxCount)
            {
                _m_iAliveCount--;
                _discardItem(_item);
                return;
            }
            _resetItem(_item);
            _m_lCacheList.Add(_item);
        }

        /// <summary>
        /// Discards the pooled items; items still handed out are left to their users.
        /// </summary>
        public virtual void discard()
        {
            for (int i = 0; i < _m_lCacheList.Count; i++)
            {
                _m_iAliveCount--;
                _discardItem(_m_lCacheList[i]);
            }
            _m_lCacheList.Clear();
            _discard();
        }

        protected void _addItems(int _count)
        {
            for (int i = 0; i < _count; i++)
            {
                T _item = _createItem(_m_tTemplate);
                if (null == _item)
                {
                    return;
                }
                _m_iAliveCount++;
                if (_m_iAliveCount > _m_iMaxCount)
                {
                    Debug.LogWarning("Cache " + _warningTxt + " has " + _m_iAliveCount + " items, more than its max " + _m_iMaxCount);
                }
                _m_lCacheList.Add(_item);
            }
        }
    }
}
