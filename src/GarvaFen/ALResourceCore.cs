using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// Loads the asset bundles of one resource set by path. A bundle comes from its patch (under
    /// persistentDataPath/localFolder, see _patchInfo) when it was patched, else from the shipped
    /// files in streamingAssetsPath; when the remote version list names a newer version of it, the
    /// patch is downloaded first. Loads run on the main loop through the mono task manager, so a
    /// load delegate never runs inside loadAsset; the delegates of every request for the bundle run
    /// in order, then the late delegates, then the bundle is unloaded unless it was made static.
    /// The remote part: initRemoteResLoadMgr reads the version list at remoteUrl/version.json
    /// ({"versionNum":n,"assetList":[{"assetPath","versionNum","fileSize"}...]}) and updateAllRes
    /// downloads every bundle whose remote version is newer than its patch (remoteUrl/assetPath,
    /// an LZMA archive that is unpacked into the patch folder).
    /// </summary>
    public class ALResourceCore : _IALAssetBundleVersionInitFunc
    {
        private const string remoteVersionFileName = "version.json";

        private class ALAssetLoadRequest
        {
            public List<_assetDownloadedDelegate> delegateList = new List<_assetDownloadedDelegate>();
            public List<_assetDownloadedDelegate> lateDelegateList = new List<_assetDownloadedDelegate>();
        }

        private class ALRemoteVersionList
        {
            public long versionNum;
            public List<ALAssetBundleVersionInfo> assetList;
        }

        private string _m_sLocalFolderPath;
        private ALResourcePatchInfo _m_piPatchInfo;
        private Dictionary<string, ALAssetBundleObj> _m_dStaticBundleMap = new Dictionary<string, ALAssetBundleObj>();
        private Dictionary<string, ALAssetLoadRequest> _m_dLoadRequestMap = new Dictionary<string, ALAssetLoadRequest>();

        private string _m_sRemoteUrl = null;
        private ALHttpDownloadMgr _m_dmDownloadMgr = null;
        private long _m_lRemoteVersionNum = 0;
        private Dictionary<string, ALAssetBundleVersionInfo> _m_dRemoteVersionMap = new Dictionary<string, ALAssetBundleVersionInfo>();
        private Action _m_dRemoteInitDelegate = null;

        public ALResourceCore(string _localFolerPath)
        {
            _m_sLocalFolderPath = _localFolerPath;
            _m_piPatchInfo = null;
        }

        /// <summary>
        /// Made on first use, so the folder follows the persistentDataPath of that time.
        /// </summary>
        public ALResourcePatchInfo _patchInfo
        {
            get
            {
                if (null == _m_piPatchInfo)
                {
                    _m_piPatchInfo = new ALResourcePatchInfo(this, Application.persistentDataPath + "/" + _m_sLocalFolderPath);
                }
                return _m_piPatchInfo;
            }
        }

        /// <summary>
        /// The version of the remote resource list; 0 until the list is read.
        /// </summary>
        public long remoteVersionNum { get { return _m_lRemoteVersionNum; } }

        /// <summary>
        /// Reads the patch list of this resource set again.
        /// </summary>
        public void init(Action _doneDelegate)
        {
            _patchInfo.readVersionList();
            if (null != _doneDelegate)
            {
                _doneDelegate();
            }
        }

        public void loadAsset(string _assetPath, _assetDownloadedDelegate _delegate)
        {
            loadAsset(_assetPath, _delegate, null);
        }

        public void loadAsset(string _assetPath, _assetDownloadedDelegate _delegate, _assetDownloadedDelegate _lateDelegate)
        {
            // A load object discarded before its bundle comes is not called back.
            _delegate = _AALBasicLoadObj.dropAfterDiscard(_delegate);
            _lateDelegate = _AALBasicLoadObj.dropAfterDiscard(_lateDelegate);

            ALAssetBundleObj _staticObj = null;
            if (_m_dStaticBundleMap.TryGetValue(_assetPath, out _staticObj))
            {
                ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
                {
                    if (null != _delegate) _delegate(true, _staticObj);
                    if (null != _lateDelegate) _lateDelegate(true, _staticObj);
                }));
                return;
            }

            ALAssetBundleVersionInfo _remoteInfo = null;
            if (_m_dRemoteVersionMap.TryGetValue(_assetPath, out _remoteInfo) && null != _m_dmDownloadMgr
                && _remoteInfo.versionNum > _patchInfo.getPatchVersion(_assetPath))
            {
                // A newer version is on the server: it is downloaded and unpacked, then loaded from
                // the patch (ALResourcePatchLoadWWWDelegate.deal).
                _m_dmDownloadMgr.addDownload(_getRemoteFileUrl(_assetPath), _getDownloadFilePath(_assetPath),
                    new ALResourcePatchLoadWWWDelegate(this, _remoteInfo, _delegate, _lateDelegate));
                return;
            }

            if (_patchInfo.loadAsset(_assetPath, _delegate, _lateDelegate))
            {
                return;
            }
            _loadAssetFile(_assetPath, Application.streamingAssetsPath + "/" + _assetPath, _delegate, _lateDelegate);
        }

        /// <summary>
        /// Loads the bundle file on the main loop; requests for a bundle that is loading join it.
        /// </summary>
        protected internal void _loadAssetFile(string _assetPath, string _filePath, _assetDownloadedDelegate _delegate, _assetDownloadedDelegate _lateDelegate)
        {
            ALAssetLoadRequest _request = null;
            if (_m_dLoadRequestMap.TryGetValue(_assetPath, out _request))
            {
                _request.delegateList.Add(_delegate);
                _request.lateDelegateList.Add(_lateDelegate);
                return;
            }
            _request = new ALAssetLoadRequest();
            _request.delegateList.Add(_delegate);
            _request.lateDelegateList.Add(_lateDelegate);
            _m_dLoadRequestMap.Add(_assetPath, _request);

            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(() =>
            {
                _m_dLoadRequestMap.Remove(_assetPath);

                AssetBundle _bundle = AssetBundle.LoadFromFile(_filePath);
                ALAssetBundleObj _assetObj = null;
                if (null == _bundle)
                {
                    Debug.LogError("Load asset bundle: " + _filePath + " fail!");
                }
                else
                {
                    _assetObj = new ALAssetBundleObj(_assetPath, _bundle);
                }
                bool _isSuc = null != _assetObj;

                for (int i = 0; i < _request.delegateList.Count; i++)
                {
                    if (null != _request.delegateList[i]) _request.delegateList[i](_isSuc, _assetObj);
                }
                for (int i = 0; i < _request.lateDelegateList.Count; i++)
                {
                    if (null != _request.lateDelegateList[i]) _request.lateDelegateList[i](_isSuc, _assetObj);
                }

                if (!_isSuc)
                {
                    return;
                }
                if (_assetObj.isStatic)
                {
                    _m_dStaticBundleMap[_assetPath] = _assetObj;
                }
                else
                {
                    _assetObj._unload();
                }
            }));
        }

        /// <summary>
        /// Sets up the download of this resource set from _remoteUrl (the three values go to the
        /// download manager) and reads the remote version list; _doneDelegate runs once the list is
        /// read, or once reading it failed (then nothing is downloaded).
        /// </summary>
        public void initRemoteResLoadMgr(string _remoteUrl, int _maxDownloadingCount, int _retryCount, bool _useMonitor, Action _doneDelegate)
        {
            _m_sRemoteUrl = _remoteUrl;
            _m_dmDownloadMgr = new ALHttpDownloadMgr(_maxDownloadingCount, _retryCount, _useMonitor);
            _m_dRemoteInitDelegate = _doneDelegate;
            _AALMonoMain.instance.StartCoroutine(_loadRemoteVersionList(_remoteUrl + "/" + remoteVersionFileName));
        }

        private IEnumerator _loadRemoteVersionList(string _url)
        {
            WWW _www = new WWW(_url);
            yield return _www;

            if (!string.IsNullOrEmpty(_www.error))
            {
                Debug.LogError("Load remote version list: " + _url + " fail: " + _www.error);
                initVersionFail();
                yield break;
            }
            ALRemoteVersionList _list = null;
            try
            {
                _list = JsonMapper.ToObject<ALRemoteVersionList>(_www.text);
            }
            catch (Exception _e)
            {
                Debug.LogError("Read remote version list: " + _url + " fail: " + _e.Message);
            }
            if (null == _list)
            {
                initVersionFail();
                yield break;
            }
            initVersionSetList(_list.versionNum, null == _list.assetList ? new List<ALAssetBundleVersionInfo>() : _list.assetList);
        }

        //_IALAssetBundleVersionInitFunc
        public void initVersionSetList(long _versionNum, List<ALAssetBundleVersionInfo> _versionInfoList)
        {
            _m_lRemoteVersionNum = _versionNum;
            _m_dRemoteVersionMap.Clear();
            for (int i = 0; i < _versionInfoList.Count; i++)
            {
                if (null != _versionInfoList[i] && !string.IsNullOrEmpty(_versionInfoList[i].assetPath))
                {
                    _m_dRemoteVersionMap[_versionInfoList[i].assetPath] = _versionInfoList[i];
                }
            }
            _dealRemoteInitDone();
        }

        public void initVersionFail()
        {
            _m_dRemoteVersionMap.Clear();
            _dealRemoteInitDone();
        }

        private void _dealRemoteInitDone()
        {
            Action _delegate = _m_dRemoteInitDelegate;
            _m_dRemoteInitDelegate = null;
            if (null != _delegate)
            {
                _delegate();
            }
        }

        /// <summary>
        /// Finds the bundles whose remote version is newer than their patch. None: _doneDelegate
        /// runs at once. Else _needUpdateDelegate gets their total size and the action that starts
        /// the downloads; from then on _processDelegate gets, each frame, the bytes downloaded, the
        /// bytes unpacked, the total and whether downloads are still running, and _doneDelegate
        /// runs once every download has ended.
        /// </summary>
        public void updateAllRes(Action<long, long, long, bool> _processDelegate, Action _doneDelegate, Action<long, Action> _needUpdateDelegate)
        {
            List<ALAssetBundleVersionInfo> _updateList = new List<ALAssetBundleVersionInfo>();
            long _totalSize = 0;
            foreach (ALAssetBundleVersionInfo _info in _m_dRemoteVersionMap.Values)
            {
                if (_info.versionNum > _patchInfo.getPatchVersion(_info.assetPath))
                {
                    _updateList.Add(_info);
                    _totalSize += _info.fileSize;
                }
            }

            if (_updateList.Count <= 0 || null == _m_dmDownloadMgr)
            {
                if (null != _doneDelegate)
                {
                    _doneDelegate();
                }
                return;
            }

            Action _dealFunc = () =>
            {
                ALResourcePatchUpdateWWWDelegate[] _downloadList = new ALResourcePatchUpdateWWWDelegate[_updateList.Count];
                for (int i = 0; i < _updateList.Count; i++)
                {
                    _downloadList[i] = new ALResourcePatchUpdateWWWDelegate(this, _updateList[i]);
                    _m_dmDownloadMgr.addDownload(_getRemoteFileUrl(_updateList[i].assetPath), _getDownloadFilePath(_updateList[i].assetPath), _downloadList[i]);
                }
                ALMonoTaskMgr.instance.addNextFrameTask(new ALResourceUpdateMonitorTask(_downloadList, _totalSize, _processDelegate, _doneDelegate));
            };
            if (null != _needUpdateDelegate)
            {
                _needUpdateDelegate(_totalSize, _dealFunc);
            }
        }

        /// <summary>
        /// Runs on an unzip thread: unpacks a downloaded patch archive into the patch folder and
        /// records its version.
        /// </summary>
        public void _addPatchFile(ALAssetBundleVersionInfo _versionInfo, string _localPath, SevenZip.ICodeProgress _progress)
        {
            string _targetPath = _patchInfo.getPatchFilePath(_versionInfo.assetPath);
            Directory.CreateDirectory(Path.GetDirectoryName(_targetPath));
            ALLZMACommon.DecompressFileLZMA(_localPath, _targetPath, _progress);
            if (!File.Exists(_targetPath))
            {
                // Not recorded: the shipped bundle stays in use.
                Debug.LogError("Patch file: " + _versionInfo.assetPath + " unpack fail!");
                return;
            }
            _patchInfo.addPatch(_versionInfo);
        }

        private string _getRemoteFileUrl(string _assetPath)
        {
            return _m_sRemoteUrl + "/" + _assetPath;
        }

        private string _getDownloadFilePath(string _assetPath)
        {
            return _patchInfo.patchLocalFullPath + "/download/" + _assetPath;
        }

        /// <summary>
        /// Reports the progress of updateAllRes each frame until every download has ended.
        /// </summary>
        private class ALResourceUpdateMonitorTask : _IALBaseMonoTask
        {
            private ALResourcePatchUpdateWWWDelegate[] _m_arrDownloadList;
            private long _m_lTotalSize;
            private Action<long, long, long, bool> _m_dProcessDelegate;
            private Action _m_dDoneDelegate;

            public ALResourceUpdateMonitorTask(ALResourcePatchUpdateWWWDelegate[] _downloadList, long _totalSize,
                                               Action<long, long, long, bool> _processDelegate, Action _doneDelegate)
            {
                _m_arrDownloadList = _downloadList;
                _m_lTotalSize = _totalSize;
                _m_dProcessDelegate = _processDelegate;
                _m_dDoneDelegate = _doneDelegate;
            }

            public void deal()
            {
                long _loadedSize = 0;
                long _unzipSize = 0;
                bool _isDownloading = false;
                for (int i = 0; i < _m_arrDownloadList.Length; i++)
                {
                    ALResourcePatchUpdateWWWDelegate _download = _m_arrDownloadList[i];
                    bool _isEnd = _download.isDealDone || _download.isDealFail;
                    // A patch being unpacked has been downloaded whole.
                    if (_isEnd || _download.unzipSize > 0)
                    {
                        _loadedSize += _download.totalUnzipSize;
                    }
                    _unzipSize += _download.unzipSize;
                    if (!_isEnd)
                    {
                        _isDownloading = true;
                    }
                }

                if (null != _m_dProcessDelegate)
                {
                    _m_dProcessDelegate(_loadedSize, _unzipSize, _m_lTotalSize, _isDownloading);
                }
                if (_isDownloading)
                {
                    ALMonoTaskMgr.instance.addNextFrameTask(this);
                    return;
                }
                if (null != _m_dDoneDelegate)
                {
                    _m_dDoneDelegate();
                }
            }
        }
    }
}
