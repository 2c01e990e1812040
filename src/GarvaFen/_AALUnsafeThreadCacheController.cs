namespace GarvaFen
{
    /// <summary>
    /// The unsafe pool made usable from several threads (the battle thread and the main loop): each
    /// operation holds the pool's lock.
    /// </summary>
    public abstract class _AALUnsafeThreadCacheController<T, TT> : _AALUnsafeCacheController<T, TT> where T : class
    {
        private readonly object _m_tLock = new object();

        protected _AALUnsafeThreadCacheController(int _minCount, int _maxCount)
            : base(_minCount, _maxCount)
        {
        }

        public override void init(TT _template)
        {
            lock (_m_tLock)
            {
                base.init(_template);
            }
        }

        public override T popItem()
        {
            lock (_m_tLock)
            {
                return base.popItem();
            }
        }

        public override void pushBackCacheItem(T _item)
        {
            lock (_m_tLock)
            {
                base.pushBackCacheItem(_item);
            }
        }

        public override void discard()
        {
            lock (_m_tLock)
            {
                base.discard();
            }
        }
    }
}
