using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Downloads files over HTTP into local paths, at most _maxDownloadingCount at once, each
    /// tried up to 1 + _retryCount times. Requests wait in order. _popAndDownload, on the main
    /// thread, starts waiting requests and hands finished ones to their delegates (_onHttpLoaded
    /// or setDealFail). With _useMonitor the monitor task calls it every frame while any download
    /// waits or runs; without, it is called once after each request is added and after each
    /// download ends.
    /// </summary>
    public class ALHttpDownloadMgr
    {
        private static HttpClient _g_hcHttpClient = new HttpClient();

        private class ALHttpDownloadReq
        {
            public string url;
            public string localPath;
            public _AALHttpDownloadDelegate dealer;
            public bool isSuc;
        }

        private int _m_iMaxDownloadingCount;
        private int _m_iRetryCount;
        private object _m_oLock;
        private Queue<ALHttpDownloadReq> _m_qWaitingReq;
        private List<ALHttpDownloadReq> _m_lFinishedReq;
        private int _m_iDownloadingCount;
        private bool _m_bUseMonitor;
        private bool _m_bMonitorRunning;
        private ALHttpDownloadMonitor _m_dmMonitor;

        public ALHttpDownloadMgr(int _maxDownloadingCount, int _retryCount, bool _useMonitor)
        {
            _m_bUseMonitor = _useMonitor;
            _m_iMaxDownloadingCount = _maxDownloadingCount;
            _m_iRetryCount = _retryCount;
            _m_oLock = new object();
            _m_qWaitingReq = new Queue<ALHttpDownloadReq>();
            _m_lFinishedReq = new List<ALHttpDownloadReq>();
            _m_iDownloadingCount = 0;
            _m_bMonitorRunning = false;
            _m_dmMonitor = new ALHttpDownloadMonitor(this);
        }

        /// <summary>
        /// Queues the download of _url into _localPath (its folder is made if missing).
        /// </summary>
        public void addDownload(string _url, string _localPath, _AALHttpDownloadDelegate _delegate)
        {
            ALHttpDownloadReq _req = new ALHttpDownloadReq();
            _req.url = _url;
            _req.localPath = _localPath;
            _req.dealer = _delegate;
            _req.isSuc = false;

            bool _startMonitor = false;
            lock (_m_oLock)
            {
                _m_qWaitingReq.Enqueue(_req);
                if (_m_bUseMonitor && !_m_bMonitorRunning)
                {
                    _m_bMonitorRunning = true;
                    _startMonitor = true;
                }
            }

            if (_startMonitor)
                ALMonoTaskMgr.instance.addMonoTask(_m_dmMonitor);
            else if (!_m_bUseMonitor)
                _addPopTask();
        }

        private void _addPopTask()
        {
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() => { _popAndDownload(); }));
        }

        /// <summary>
        /// Main thread: hands over the finished downloads and starts waiting ones while fewer
        /// than the maximum run. True while any download still waits or runs.
        /// </summary>
        protected internal bool _popAndDownload()
        {
            List<ALHttpDownloadReq> _finished = null;
            bool _hasMore;
            lock (_m_oLock)
            {
                if (_m_lFinishedReq.Count > 0)
                {
                    _finished = new List<ALHttpDownloadReq>(_m_lFinishedReq);
                    _m_lFinishedReq.Clear();
                }

                while (_m_qWaitingReq.Count > 0 && _m_iDownloadingCount < _m_iMaxDownloadingCount)
                {
                    ALHttpDownloadReq _req = _m_qWaitingReq.Dequeue();
                    _m_iDownloadingCount++;
                    Thread _thread = new Thread(() => _download(_req));
                    _thread.IsBackground = true;
                    _thread.Start();
                }

                _hasMore = _m_qWaitingReq.Count > 0 || _m_iDownloadingCount > 0 || _m_lFinishedReq.Count > 0;
                if (!_hasMore)
                    _m_bMonitorRunning = false;
            }

            if (null != _finished)
            {
                for (int i = 0; i < _finished.Count; i++)
                {
                    if (_finished[i].isSuc)
                        _finished[i].dealer._onHttpLoaded(_finished[i].localPath);
                    else
                        _finished[i].dealer.setDealFail();
                }
            }

            return _hasMore;
        }

        private void _download(ALHttpDownloadReq _req)
        {
            for (int _try = 0; _try <= _m_iRetryCount && !_req.isSuc; _try++)
            {
                try
                {
                    _fetch(_req);
                    _req.isSuc = true;
                }
                catch (Exception _e)
                {
                    Debug.LogWarning("Download " + _req.url + " failed (try " + (_try + 1) + "): " + _e.Message);
                }
            }

            lock (_m_oLock)
            {
                _m_iDownloadingCount--;
                _m_lFinishedReq.Add(_req);
            }

            if (!_m_bUseMonitor)
                _addPopTask();
        }

        private void _fetch(ALHttpDownloadReq _req)
        {
            string _dir = Path.GetDirectoryName(_req.localPath);
            if (!string.IsNullOrEmpty(_dir))
                Directory.CreateDirectory(_dir);

            using (HttpRequestMessage _request = new HttpRequestMessage(HttpMethod.Get, _req.url))
            using (HttpResponseMessage _response = _g_hcHttpClient.Send(_request, HttpCompletionOption.ResponseHeadersRead))
            {
                _response.EnsureSuccessStatusCode();
                using (Stream _in = _response.Content.ReadAsStream())
                using (FileStream _out = new FileStream(_req.localPath, FileMode.Create, FileAccess.Write))
                {
                    _in.CopyTo(_out);
                }
            }
        }
    }
}
