using System;
using System.Collections.Generic;

namespace GarvaFen
{
    /// <summary>
    /// The entered and inited state of a scene or a stage with its init and quit delegates: an init
    /// delegate runs once the owner is inited (at once when it already is), and is dropped when the
    /// owner quits first; the quit delegates run once at the next quit.
    /// </summary>
    internal class ALEnterStateInfo
    {
        private bool _m_bIsEntered = false;
        private bool _m_bIsInited = false;
        private List<Action> _m_lInitDelegateList = new List<Action>();
        private List<Action> _m_lQuitDelegateList = new List<Action>();

        public bool isEntered { get { return _m_bIsEntered; } }
        public bool isInited { get { return _m_bIsInited; } }

        public void enter()
        {
            _m_bIsEntered = true;
            _m_bIsInited = false;
        }

        /// <summary>
        /// False when not entered (a load that ends after the quit) or already inited; the caller
        /// then does nothing.
        /// </summary>
        public bool setInited()
        {
            if (!_m_bIsEntered || _m_bIsInited)
            {
                return false;
            }
            _m_bIsInited = true;
            return true;
        }

        public void dealInitDelegates()
        {
            List<Action> _list = _m_lInitDelegateList;
            _m_lInitDelegateList = new List<Action>();
            for (int i = 0; i < _list.Count; i++)
            {
                // A delegate may quit the owner; the ones after it are dropped with that entry.
                if (!_m_bIsEntered)
                {
                    break;
                }
                _list[i]();
            }
        }

        public void regInitDelegate(Action _delegate)
        {
            if (null == _delegate)
            {
                return;
            }
            if (_m_bIsEntered && _m_bIsInited)
            {
                _delegate();
                return;
            }
            _m_lInitDelegateList.Add(_delegate);
        }

        public void regQuitDelegate(Action _delegate)
        {
            if (null == _delegate)
            {
                return;
            }
            _m_lQuitDelegateList.Add(_delegate);
        }

        public void quit()
        {
            _m_bIsEntered = false;
            _m_bIsInited = false;
            _m_lInitDelegateList.Clear();
        }

        public void dealQuitDelegates()
        {
            List<Action> _list = _m_lQuitDelegateList;
            _m_lQuitDelegateList = new List<Action>();
            for (int i = 0; i < _list.Count; i++)
            {
                _list[i]();
            }
        }
    }
}
