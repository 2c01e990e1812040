using System;

namespace GarvaFen
{
    /// <summary>
    /// Runs one action after a number of frames: each deal counts one frame down and queues the
    /// task for the next frame until the count is used up.
    /// </summary>
    public class ALFrameDelayActionMonoTask : _IALBaseMonoTask
    {
        private int _m_iRemainFrame;
        private Action _m_dAction;

        public ALFrameDelayActionMonoTask(int _delayFrame, Action _action)
        {
            _m_iRemainFrame = _delayFrame;
            _m_dAction = _action;
        }

        public static ALFrameDelayActionMonoTask createCommonActionTask(int _delayFrame, Action _action)
        {
            return new ALFrameDelayActionMonoTask(_delayFrame, _action);
        }

        public void deal()
        {
            _m_iRemainFrame--;
            if (_m_iRemainFrame > 0)
            {
                ALMonoTaskMgr.instance.addNextFrameTask(this);
                return;
            }

            if (null != _m_dAction)
            {
                _m_dAction();
            }
        }
    }
}
