namespace GarvaFen
{
    /// <summary>
    /// One hold on a loaded resource object: it keeps the object loaded until discard. createObj
    /// makes a usable object from it (an instance, or the object itself where it is shared) and
    /// leaves it in a container, which keeps its own hold until the container is discarded.
    /// </summary>
    public abstract class _ATALObjResObj<T> where T : UnityEngine.Object
    {
        private _ATALLoadedObjInfo<T> _m_liLoadedInfo;
        private bool _m_bIsDiscard;

        protected _ATALObjResObj(_ATALLoadedObjInfo<T> _loadedInfo)
        {
            _m_liLoadedInfo = _loadedInfo;
            _m_bIsDiscard = false;
            _m_liLoadedInfo._addRef();
        }

        public abstract _ATALObjResObj<T> cloneResObj();

        public _ATALLoadedObjInfo<T> loadedInfo { get { return _m_liLoadedInfo; } }
        public int mainId { get { return _m_liLoadedInfo.mainId; } }
        public int subId { get { return _m_liLoadedInfo.subId; } }
        public T obj { get { return _m_bIsDiscard ? null : _m_liLoadedInfo.obj; } }

        public T createObj(_AALResObjContainer _container)
        {
            if (_m_bIsDiscard)
            {
                return null;
            }
            T _obj = _m_liLoadedInfo._cloneObj();
            if (null != _obj && null != _container)
            {
                _ATALObjResObj<T> _holder = cloneResObj();
                _container._addObj(() =>
                {
                    _holder.loadedInfo._releaseCloneObj(_obj);
                    _holder.discard();
                });
            }
            return _obj;
        }

        public void discard()
        {
            if (_m_bIsDiscard)
            {
                return;
            }
            _m_bIsDiscard = true;
            _m_liLoadedInfo._releaseRef();
        }
    }
}
