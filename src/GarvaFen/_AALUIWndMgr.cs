using System;
using System.Collections.Generic;

namespace GarvaFen
{
    /// <summary>
    /// A group of windows (or other load objects) that a scene loads and discards together. The
    /// subclass names the group in _getLoadObjList. With _loadTogether every load starts at once;
    /// without it each starts when the one before it is done.
    /// </summary>
    public abstract class _AALUIWndMgr
    {
        private bool _m_bLoadTogether;

        protected _AALUIWndMgr(bool _loadTogether)
        {
            _m_bLoadTogether = _loadTogether;
        }

        protected abstract void _getLoadObjList(List<_AALBasicLoadObj> _recList);

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Loads every object of the group; the delegate runs once when all are done (at once for
        /// an empty group). An object listed twice, or already loaded, counts as done at once.
        /// </summary>
        public void loadAllObj(Action _delegate)
        {
            List<_AALBasicLoadObj> objList = _makeLoadObjList();
            if (objList.Count == 0)
            {
                if (null != _delegate) _delegate();
                return;
            }

            if (_m_bLoadTogether)
            {
                int leftCount = objList.Count;
                Action oneDone = () =>
                {
                    leftCount--;
                    if (leftCount == 0 && null != _delegate) _delegate();
                };
                for (int i = 0; i < objList.Count; ++i)
                {
                    objList[i].load(oneDone);
                }
            }
            else
            {
                _loadInTurn(objList, 0, _delegate);
            }
        }

        public void discardAllObj()
        {
            List<_AALBasicLoadObj> objList = _makeLoadObjList();
            for (int i = 0; i < objList.Count; ++i)
            {
                objList[i].discard();
            }
        }

        //////////////////////////////////////////////////////////////////////////
        protected List<_AALBasicLoadObj> _makeLoadObjList()
        {
            List<_AALBasicLoadObj> recList = new List<_AALBasicLoadObj>();
            _getLoadObjList(recList);
            // Null entries are dropped, so a missing window does not stop the group.
            recList.RemoveAll(_obj => null == _obj);
            return recList;
        }

        protected void _loadInTurn(List<_AALBasicLoadObj> _objList, int _idx, Action _delegate)
        {
            if (_idx >= _objList.Count)
            {
                if (null != _delegate) _delegate();
                return;
            }

            _objList[_idx].load(() => _loadInTurn(_objList, _idx + 1, _delegate));
        }
    }
}
