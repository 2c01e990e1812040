namespace GarvaFen
{
    /// <summary>
    /// The checked pool for window items (each item wraps an instantiated window mono).
    /// </summary>
    public abstract class _AALUICacheController<T, TT> : _AALCacheController<T, TT> where T : class
    {
        protected _AALUICacheController(int _minCount, int _maxCount)
            : base(_minCount, _maxCount)
        {
        }

        protected _AALUICacheController(int _minCount, int _maxCount, int _addCount)
            : base(_minCount, _maxCount, _addCount)
        {
        }
    }
}
