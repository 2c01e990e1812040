using System;
using System.Collections.Generic;

namespace GarvaFen
{
    /// <summary>
    /// Counts done steps against a total. When the done count reaches the total, the all-done
    /// delegates run once, in the order they were registered, and are dropped. A delegate
    /// registered once all steps are done runs at once. A total of 0 is never done.
    /// </summary>
    public class ALStepCounter
    {
        private int _m_iTotalStepCount;
        private int _m_iDoneStepCount;
        private List<Action> _m_lAllDoneDelegateList;

        public ALStepCounter()
        {
            _m_iTotalStepCount = 0;
            _m_iDoneStepCount = 0;
            _m_lAllDoneDelegateList = new List<Action>();
        }

        public int totalStep { get { return _m_iTotalStepCount; } }
        public int doneStep { get { return _m_iDoneStepCount; } }
        private bool _isAllDone { get { return _m_iTotalStepCount > 0 && _m_iDoneStepCount >= _m_iTotalStepCount; } }

        public void chgTotalStepCount(int _chgCount)
        {
            _m_iTotalStepCount += _chgCount;
        }

        public void addDoneStepCount()
        {
            _m_iDoneStepCount++;
            if (_m_iDoneStepCount == _m_iTotalStepCount)
            {
                _dealAllDone();
            }
        }

        public void regAllDoneDelegate(Action _delegate)
        {
            if (null == _delegate)
            {
                return;
            }
            if (_isAllDone)
            {
                _delegate();
                return;
            }
            _m_lAllDoneDelegateList.Add(_delegate);
        }

        /// <summary>
        /// Starts the counting again; the registered delegates stay.
        /// </summary>
        public void resetStepInfo()
        {
            _m_iTotalStepCount = 0;
            _m_iDoneStepCount = 0;
        }

        /// <summary>
        /// Starts the counting again and drops the registered delegates.
        /// </summary>
        public void resetAll()
        {
            resetStepInfo();
            _m_lAllDoneDelegateList.Clear();
        }

        protected void _dealAllDone()
        {
            // Taken out first: a delegate may reset this counter or register new delegates.
            List<Action> _list = _m_lAllDoneDelegateList;
            _m_lAllDoneDelegateList = new List<Action>();
            for (int i = 0; i < _list.Count; i++)
            {
                _list[i]();
            }
        }
    }
}
