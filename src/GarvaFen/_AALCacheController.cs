using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// The pool with a check on push back: an item that is already pooled is not pooled again (it
    /// would be handed out twice).
    /// </summary>
    public abstract class _AALCacheController<T, TT> : _AALUnsafeCacheController<T, TT> where T : class
    {
        protected _AALCacheController(int _minCount, int _maxCount)
            : base(_minCount, _maxCount)
        {
        }

        protected _AALCacheController(int _minCount, int _maxCount, int _addCount)
            : base(_minCount, _maxCount, _addCount)
        {
        }

        public override void pushBackCacheItem(T _item)
        {
            if (null != _item && _m_lCacheList.Contains(_item))
            {
                Debug.LogWarning("Cache " + _warningTxt + " item pushed back twice");
                return;
            }
            base.pushBackCacheItem(_item);
        }
    }
}
