using System;
using System.Collections.Generic;

namespace GarvaFen
{
    /// <summary>
    /// An object loaded once on demand (a window, a prefab part). load starts the load the first
    /// time and queues the delegate; the subclass calls _setLoadDone when its load ends, failed or
    /// not, and every queued delegate runs once, in the order given. A load of a loaded object
    /// runs the delegate at once. discard drops the loaded object, after which load starts again.
    /// </summary>
    public abstract class _AALBasicLoadObj
    {
        private bool _m_bIsLoading;
        private bool _m_bIsLoaded;
        private List<Action> _m_lLoadDoneDelegateList;
        private int _m_iDiscardCount;

        protected _AALBasicLoadObj()
        {
            _m_bIsLoading = false;
            _m_bIsLoaded = false;
            _m_lLoadDoneDelegateList = new List<Action>();
        }

        //////////////////////////////////////////////////////////////////////////
        protected abstract void _loadOp();
        protected abstract void _discard();

        //////////////////////////////////////////////////////////////////////////
        public bool isLoaded { get { return _m_bIsLoaded; } }
        public bool isLoading { get { return _m_bIsLoading; } }

        //////////////////////////////////////////////////////////////////////////
        public void load()
        {
            load(null);
        }
        public void load(Action _delegate)
        {
            regLoadDoneDelegate(_delegate);

            if (_m_bIsLoaded || _m_bIsLoading)
            {
                return;
            }

            _m_bIsLoading = true;
            _loadOp();
        }

        /// <summary>
        /// Runs the delegate once the load is done; at once when it is done already.
        /// </summary>
        public void regLoadDoneDelegate(Action _delegate)
        {
            if (null == _delegate) return;

            if (_m_bIsLoaded)
            {
                _delegate();
                return;
            }

            _m_lLoadDoneDelegateList.Add(_delegate);
        }

        /// <summary>
        /// Ends the load. A call with no load running (the object was discarded while loading) is
        /// ignored.
        /// </summary>
        protected void _setLoadDone()
        {
            if (!_m_bIsLoading) return;

            _m_bIsLoading = false;
            _m_bIsLoaded = true;

            // Taken out first: a delegate may discard and load this object again.
            List<Action> doneList = _m_lLoadDoneDelegateList;
            _m_lLoadDoneDelegateList = new List<Action>();
            for (int i = 0; i < doneList.Count; ++i)
            {
                doneList[i]();
            }
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Drops the object and the delegates still waiting for its load. An object neither loaded
        /// nor loading is left alone.
        /// </summary>
        public virtual void discard()
        {
            if (!_m_bIsLoaded && !_m_bIsLoading)
            {
                return;
            }

            _m_bIsLoading = false;
            _m_bIsLoaded = false;
            _m_lLoadDoneDelegateList.Clear();
            _m_iDiscardCount++;

            _discard();
        }

        /// <summary>
        /// The delegate, or, when it is a method of a load object, one that is not called once that
        /// object has been discarded (its load has ended, as _setLoadDone knows).
        /// </summary>
        internal static _assetDownloadedDelegate dropAfterDiscard(_assetDownloadedDelegate _delegate)
        {
            _AALBasicLoadObj loadObj = null == _delegate ? null : _delegate.Target as _AALBasicLoadObj;
            if (null == loadObj) return _delegate;

            int discardCount = loadObj._m_iDiscardCount;
            return (bool _isSuc, ALAssetBundleObj _assetObj) => { if (discardCount == loadObj._m_iDiscardCount) _delegate(_isSuc, _assetObj); };
        }
    }
}
