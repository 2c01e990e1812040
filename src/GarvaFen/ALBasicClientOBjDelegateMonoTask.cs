using System;

namespace GarvaFen
{
    /// <summary>
    /// Calls _delegate with _obj when the task manager runs the task (on the main thread), so a
    /// client callback with one argument can be handed over from another thread.
    /// </summary>
    public class ALBasicClientOBjDelegateMonoTask<T> : _IALBaseMonoTask
    {
        private Action<T> _m_dDelegate;
        private T _m_tObj;

        public ALBasicClientOBjDelegateMonoTask(Action<T> _delegate, T _obj)
        {
            _m_dDelegate = _delegate;
            _m_tObj = _obj;
        }

        public void deal()
        {
            _m_dDelegate(_m_tObj);
        }
    }
}
