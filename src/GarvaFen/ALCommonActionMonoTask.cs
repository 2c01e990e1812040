/*
 * Wraps a parameterless action as a mono task. createCommonActionTask only calls the constructor,
 * and deal skips a null action instead of calling it.
 */
using System;

namespace GarvaFen
{
    /// <summary>
    /// Runs one action when the task manager deals it.
    /// </summary>
    public class ALCommonActionMonoTask : _IALBaseMonoTask
    {
        private Action _m_dAction;

        public ALCommonActionMonoTask(Action _action)
        {
            _m_dAction = _action;
        }

        public static ALCommonActionMonoTask createCommonActionTask(Action _action)
        {
            return new ALCommonActionMonoTask(_action);
        }

        public void deal()
        {
            if (null != _m_dAction)
            {
                _m_dAction();
            }
        }
    }
}
