/*
 * Handles a downloaded patch archive and then loads the asset it carries. When the download
 * finishes, _onHttpLoaded hands the local file to a worker thread. That thread unpacks the file
 * into the resource core through _addPatchFile and reports progress via SetProgress. Afterwards
 * _finalStep queues a done-marking action and this object onto the main-loop task manager, where
 * deal() requests the asset with the two stored delegates. An empty download path skips unpacking
 * and goes straight to that final step.
 */
using System;

namespace GarvaFen
{
//ALResourcePatchLoadWWWDelegate
public class ALResourcePatchLoadWWWDelegate : _AALHttpDownloadDelegate,
                                                _IALBaseMonoTask,
                                                SevenZip.ICodeProgress
{
    ALResourceCore                          _m_rcResourceCore;
    ALAssetBundleVersionInfo                _m_viVersionInfo;

    _assetDownloadedDelegate                _m_dLoadDelegate;
    _assetDownloadedDelegate                _m_dLateLoadDelegate;

    string                                  _m_sDownloadLocalPath;
    /// <summary>
    /// Counts the bytes unpacked so far; SetProgress updates it on the worker thread, and it is set
    /// to the full file size when unpacking ends.
    /// </summary>
    long                                    _m_lUnzipSize;

    public ALResourcePatchLoadWWWDelegate(ALResourceCore _resourceCore, ALAssetBundleVersionInfo _versionInfo,
                                          _assetDownloadedDelegate _delegate,
                                          _assetDownloadedDelegate _lateDelegate)
    {
        _m_rcResourceCore       = _resourceCore;
        _m_viVersionInfo        = _versionInfo;
        _m_dLoadDelegate        = _delegate;
        _m_dLateLoadDelegate    = _lateDelegate;
        _m_sDownloadLocalPath   = null;
        _m_lUnzipSize           = 0;
    }

    public long unzipSize
    {
        get { return _m_lUnzipSize; }
    }

    public void deal()
    {
        if (!_m_rcResourceCore._patchInfo.loadAsset(_m_viVersionInfo.assetPath, _m_dLoadDelegate, _m_dLateLoadDelegate))
        {
            UnityEngine.Debug.LogError("Resource Core Load Asset Fail: " + _m_viVersionInfo.assetPath);
            return;
        }
    }

    protected internal override void _onHttpLoaded(string _localPath)
    {
        // A null or empty path means no file arrived, but the asset is still queued for loading.
        if (string.IsNullOrEmpty(_localPath))
        {
            _finalStep();
            return;
        }
        _m_sDownloadLocalPath = _localPath;
        System.Threading.Thread thread = new System.Threading.Thread(_writeFileThread);
        thread.Start();
    }

    protected void _writeFileThread()
    {
        try
        {
            _m_rcResourceCore._addPatchFile(_m_viVersionInfo, _m_sDownloadLocalPath, this);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Resource Core Add Patch File Fail: " + _m_viVersionInfo.assetPath + " " + e);
        }
        // This is reached after success and after a caught failure alike, so progress reads as
        // complete and deal() still runs in both cases.
        _m_lUnzipSize               = _m_viVersionInfo.fileSize;
        _m_sDownloadLocalPath = null;
        _finalStep();
    }

    protected void _finalStep()
    {
        // Called from the worker thread after unpacking, so done is queued to the main loop rather
        // than set here. Queuing this task makes deal() run on the main loop.
        ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(setDealDone));
        ALMonoTaskMgr.instance.addMonoTask(this);
    }

    //SevenZip.ICodeProgress
    public void SetProgress(Int64 _inSize, Int64 _outSize)
    {
        _m_lUnzipSize = _outSize;
    }
};
}
