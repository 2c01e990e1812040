// Stand-in for YouMe's IM and talk SDKs: the part that hands their results to the game. The real
// SDKs work on their own threads and hand results back on the main thread in a later frame; this
// hidden script (one per SDK) does the same: what its SDK posts is delivered in a later frame's
// Update, or, when posted with a delay, in the first later frame once that many seconds have
// passed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace YouMe
{
    internal class SDKCallbackPump : MonoBehaviour
    {
        private sealed class PostedCall
        {
            public float dueTime;
            public int frame;
            public Action call;
        }

        private readonly List<PostedCall> _m_lCalls = new List<PostedCall>();
        // While paused (the application in the background) nothing is delivered.
        internal bool isPaused = false;

        internal static SDKCallbackPump create(string _objName)
        {
            GameObject go = new GameObject(_objName);
            UnityEngine.Object.DontDestroyOnLoad(go);
            return go.AddComponent<SDKCallbackPump>();
        }

        // Calls _call in a later frame, after _delaySec seconds at least.
        internal void post(Action _call, float _delaySec)
        {
            PostedCall posted = new PostedCall();
            posted.dueTime = Time.realtimeSinceStartup + _delaySec;
            posted.frame = Time.frameCount;
            posted.call = _call;
            _m_lCalls.Add(posted);
        }

        internal void post(Action _call)
        {
            post(_call, 0f);
        }

        private void Update()
        {
            if (isPaused)
            {
                return;
            }
            // What is posted in this frame (also while delivering) waits for a later one.
            float now = Time.realtimeSinceStartup;
            List<PostedCall> due = new List<PostedCall>();
            for (int i = 0; i < _m_lCalls.Count; i++)
            {
                if (_m_lCalls[i].dueTime <= now && _m_lCalls[i].frame < Time.frameCount)
                {
                    due.Add(_m_lCalls[i]);
                }
            }
            for (int i = 0; i < due.Count; i++)
            {
                _m_lCalls.Remove(due[i]);
            }
            for (int i = 0; i < due.Count; i++)
            {
                try
                {
                    due[i].call();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
