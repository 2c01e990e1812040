using System.Collections.Generic;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Runs tasks on the main loop, called once a frame from _AALMonoMain.Update. Tasks may be added
    /// from any thread (network and unzip threads hand their results over this way): every add goes
    /// to a locked list that the main loop takes over at the start of its frame.
    /// addMonoTask runs the task in the next deal (this frame if the deal has not run yet),
    /// addNextFrameTask in the frame after the one it was added in, and addMonoTask with a delay once
    /// that many real seconds have passed. A task added while the tasks are dealt waits for the
    /// next frame, so a task that re-adds itself runs once a frame.
    /// </summary>
    public class ALMonoTaskMgr
    {
        private class ALDelayTaskInfo
        {
            public _IALBaseMonoTask task;
            public float delayTime;
            public float dealTime;
        }

        private class ALNextFrameTaskInfo
        {
            public _IALBaseMonoTask task;
            public int addFrame;
        }

        private static ALMonoTaskMgr _g_instance = new ALMonoTaskMgr();
        public static ALMonoTaskMgr instance { get { if (null == _g_instance) { _g_instance = new ALMonoTaskMgr(); } return _g_instance; } }

        private readonly object _m_tLock = new object();

        private List<_IALBaseMonoTask> _m_lAddTaskList = new List<_IALBaseMonoTask>();
        private List<ALNextFrameTaskInfo> _m_lNextFrameTaskList = new List<ALNextFrameTaskInfo>();
        private List<ALDelayTaskInfo> _m_lAddDelayTaskList = new List<ALDelayTaskInfo>();

        //set by the main loop: its thread and the frame of its last deal
        private int _m_iMainThreadId = -1;
        private int _m_iDealFrame = 0;

        //main loop only
        private List<_IALBaseMonoTask> _m_lDealTaskList = new List<_IALBaseMonoTask>();
        private List<ALDelayTaskInfo> _m_lDelayTaskList = new List<ALDelayTaskInfo>();

        protected ALMonoTaskMgr() { }

        public void addMonoTask(_IALBaseMonoTask _task)
        {
            if (null == _task)
            {
                return;
            }
            lock (_m_tLock)
            {
                _m_lAddTaskList.Add(_task);
            }
        }

        public void addMonoTask(_IALBaseMonoTask _task, float _delayTime)
        {
            if (null == _task)
            {
                return;
            }
            ALDelayTaskInfo _info = new ALDelayTaskInfo();
            _info.task = _task;
            _info.delayTime = _delayTime;
            lock (_m_tLock)
            {
                _m_lAddDelayTaskList.Add(_info);
            }
        }

        public void addNextFrameTask(_IALBaseMonoTask _task)
        {
            if (null == _task)
            {
                return;
            }
            ALNextFrameTaskInfo _info = new ALNextFrameTaskInfo();
            _info.task = _task;
            lock (_m_tLock)
            {
                // Another thread adds between two frames, so the frame of the last deal is its frame.
                _info.addFrame = (System.Threading.Thread.CurrentThread.ManagedThreadId == _m_iMainThreadId) ? Time.frameCount : _m_iDealFrame;
                _m_lNextFrameTaskList.Add(_info);
            }
        }

        /// <summary>
        /// One frame of the main loop. The next-frame tasks added in earlier frames come first, then
        /// the tasks added so far, then the delayed tasks that are due, each in the order they were
        /// added.
        /// </summary>
        public void dealTasks()
        {
            float _now = Time.realtimeSinceStartup;
            int _frame = Time.frameCount;

            _m_lDealTaskList.Clear();
            lock (_m_tLock)
            {
                _m_iMainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                _m_iDealFrame = _frame;

                for (int i = 0; i < _m_lNextFrameTaskList.Count; )
                {
                    if (_m_lNextFrameTaskList[i].addFrame < _frame)
                    {
                        _m_lDealTaskList.Add(_m_lNextFrameTaskList[i].task);
                        _m_lNextFrameTaskList.RemoveAt(i);
                        continue;
                    }
                    i++;
                }

                _m_lDealTaskList.AddRange(_m_lAddTaskList);
                _m_lAddTaskList.Clear();

                for (int i = 0; i < _m_lAddDelayTaskList.Count; i++)
                {
                    _m_lAddDelayTaskList[i].dealTime = _now + _m_lAddDelayTaskList[i].delayTime;
                    _m_lDelayTaskList.Add(_m_lAddDelayTaskList[i]);
                }
                _m_lAddDelayTaskList.Clear();
            }

            for (int i = 0; i < _m_lDelayTaskList.Count; )
            {
                if (_m_lDelayTaskList[i].dealTime <= _now)
                {
                    _m_lDealTaskList.Add(_m_lDelayTaskList[i].task);
                    _m_lDelayTaskList.RemoveAt(i);
                    continue;
                }
                i++;
            }

            for (int i = 0; i < _m_lDealTaskList.Count; i++)
            {
                try
                {
                    _m_lDealTaskList[i].deal();
                }
                catch (System.Exception _e)
                {
                    // One failing task must not stop the others of the frame.
                    Debug.LogException(_e);
                }
            }
            _m_lDealTaskList.Clear();
        }
    }
}
