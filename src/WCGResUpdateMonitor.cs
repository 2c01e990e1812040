using System;
using System.Collections.Generic;

/// <summary>
/// Follows the resource update of several resource cores as one: each core registers its pending
/// size and the function that starts its download, startDownload starts them all, the summed
/// progress goes to the process delegate, and once every core has finished the done delegate
/// runs. Each core's progress is logged every tenth and its end once.
/// </summary>
public class WCGResUpdateMonitor
{
    /// <summary>
    /// The update of one resource core.
    /// </summary>
    public class WCGResUpdateCoreInfo
    {
        private WCGResUpdateMonitor _m_rmMonitor;
        private EWCGMivitoPHPEventIndex _m_eProcessEvent;
        private EWCGMivitoPHPEventIndex _m_eDoneEvent;
        private long _m_lTotalSize;
        private long _m_lLoadedSize;
        private long _m_lUnzipSize;
        private int _m_iLoggedTenth;
        private Action _m_dDealFunc;
        private bool _m_bIsDone;

        public WCGResUpdateCoreInfo(WCGResUpdateMonitor _monitor, EWCGMivitoPHPEventIndex _processEvent, EWCGMivitoPHPEventIndex _doneEvent)
        {
            _m_rmMonitor = _monitor;
            _m_eProcessEvent = _processEvent;
            _m_eDoneEvent = _doneEvent;
            _m_lTotalSize = 0;
            _m_lLoadedSize = 0;
            _m_lUnzipSize = 0;
            _m_iLoggedTenth = 0;
            _m_dDealFunc = null;
            _m_bIsDone = false;
        }

        public long totalSize { get { return _m_lTotalSize; } }
        public long loadedSize { get { return _m_lLoadedSize; } }
        public long unzipSize { get { return _m_lUnzipSize; } }
        public bool isDone { get { return _m_bIsDone; } }

        public void setTotalSize(long _totalSize)
        {
            _m_lTotalSize = _totalSize;
        }

        /// <summary>
        /// The function that starts this core's download.
        /// </summary>
        public void setDealFunc(Action _dealFunc)
        {
            _m_dDealFunc = _dealFunc;
        }

        public void onDownloadingProcess(long _loadedSize, long _unzipSize, long _totalSize, bool _isDownloading)
        {
            _m_lLoadedSize = _loadedSize;
            _m_lUnzipSize = _unzipSize;
            _m_lTotalSize = _totalSize;

            if (_totalSize > 0)
            {
                int tenth = (int)((_loadedSize + _unzipSize) * 10 / (_totalSize * 2));
                while (_m_iLoggedTenth < tenth && _m_iLoggedTenth < 10)
                {
                    _m_iLoggedTenth++;
                    LANRARIALoginLogPointMgr.instance.addDetailLog(_m_eProcessEvent);
                }
            }

            _m_rmMonitor._onProcess(_isDownloading);
        }

        public void onDownloadDone()
        {
            if (_m_bIsDone)
            {
                return;
            }

            _m_bIsDone = true;
            _m_lLoadedSize = _m_lTotalSize;
            _m_lUnzipSize = _m_lTotalSize;
            LANRARIALoginLogPointMgr.instance.addMainLog(_m_eDoneEvent);
            _m_rmMonitor._onCoreDone();
        }

        internal void _startDownload()
        {
            if (_m_bIsDone || null == _m_dDealFunc)
            {
                return;
            }

            Action dealFunc = _m_dDealFunc;
            _m_dDealFunc = null;
            dealFunc();
        }
    }

    private List<WCGResUpdateCoreInfo> _m_lCoreInfoList;
    private Action<long, long, long, bool> _m_dProcessDelegate;
    private Action _m_dAllDoneDelegate;
    private bool _m_bIsStarted;
    private bool _m_bIsAllDone;

    public WCGResUpdateMonitor()
    {
        _m_lCoreInfoList = new List<WCGResUpdateCoreInfo>();
        _m_dProcessDelegate = null;
        _m_dAllDoneDelegate = null;
        _m_bIsStarted = false;
        _m_bIsAllDone = false;
    }

    /// <summary>
    /// _processDelegate gets the summed loaded, unzipped and total sizes; _allDoneDelegate runs
    /// once, after startDownload, when every core is done.
    /// </summary>
    public void setProcessDelegate(Action<long, long, long, bool> _processDelegate, Action _allDoneDelegate)
    {
        _m_dProcessDelegate = _processDelegate;
        _m_dAllDoneDelegate = _allDoneDelegate;
    }

    public WCGResUpdateCoreInfo regCoreInfo(EWCGMivitoPHPEventIndex _processEvent, EWCGMivitoPHPEventIndex _doneEvent)
    {
        WCGResUpdateCoreInfo coreInfo = new WCGResUpdateCoreInfo(this, _processEvent, _doneEvent);
        _m_lCoreInfoList.Add(coreInfo);
        return coreInfo;
    }

    /// <summary>
    /// The bytes still to download over the cores that are not done.
    /// </summary>
    public long calTotalSize()
    {
        long totalSize = 0;
        for (int i = 0; i < _m_lCoreInfoList.Count; i++)
        {
            if (!_m_lCoreInfoList[i].isDone)
            {
                totalSize += _m_lCoreInfoList[i].totalSize;
            }
        }
        return totalSize;
    }

    /// <summary>
    /// Starts every pending download; with none pending the done delegate runs at once.
    /// </summary>
    public void startDownload()
    {
        _m_bIsStarted = true;
        for (int i = 0; i < _m_lCoreInfoList.Count; i++)
        {
            _m_lCoreInfoList[i]._startDownload();
        }
        _checkAllDone();
    }

    internal void _onProcess(bool _isDownloading)
    {
        if (null == _m_dProcessDelegate)
        {
            return;
        }

        long loadedSize = 0;
        long unzipSize = 0;
        long totalSize = 0;
        for (int i = 0; i < _m_lCoreInfoList.Count; i++)
        {
            loadedSize += _m_lCoreInfoList[i].loadedSize;
            unzipSize += _m_lCoreInfoList[i].unzipSize;
            totalSize += _m_lCoreInfoList[i].totalSize;
        }
        _m_dProcessDelegate(loadedSize, unzipSize, totalSize, _isDownloading);
    }

    internal void _onCoreDone()
    {
        _checkAllDone();
    }

    private void _checkAllDone()
    {
        if (!_m_bIsStarted || _m_bIsAllDone)
        {
            return;
        }

        for (int i = 0; i < _m_lCoreInfoList.Count; i++)
        {
            if (!_m_lCoreInfoList[i].isDone)
            {
                return;
            }
        }

        _m_bIsAllDone = true;
        if (null != _m_dAllDoneDelegate)
        {
            _m_dAllDoneDelegate();
        }
    }
}
