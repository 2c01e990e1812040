/*
 * Unpacks a downloaded patch archive into the resource core without loading any asset, and tracks
 * progress against the expected file size. _onHttpLoaded starts a worker thread for the unpacking.
 * The worker reports its outcome by queuing setDealDone or setDealFail onto the main-loop task
 * manager. The downloaded file is deleted on both paths.
 */
using System;
using System.IO;
using System.Threading;

namespace GarvaFen
{
//ALResourcePatchUpdateWWWDelegate
public class ALResourcePatchUpdateWWWDelegate : _AALHttpDownloadDelegate,
                                                    SevenZip.ICodeProgress
{
    ALResourceCore                      _m_rcResourceCore;
    ALAssetBundleVersionInfo            _m_viVersionInfo;


    string                              _m_sDownloadlocalPath;
    long                                _m_lUnzipSize;

    public ALResourcePatchUpdateWWWDelegate(ALResourceCore _resourceCore, ALAssetBundleVersionInfo _versionInfo)
    {
        _m_rcResourceCore       = _resourceCore;
        _m_viVersionInfo        = _versionInfo;
        _m_sDownloadlocalPath   = null;
        _m_lUnzipSize           = 0;
    }

    public long unzipSize
    {
        get { return _m_lUnzipSize; }
    }

    /// <summary>
    /// Pairs with unzipSize to give a progress ratio; for example, 512 bytes unpacked of 2048 gives
    /// 25 percent.
    /// </summary>
    public long totalUnzipSize
    {
        get { return _m_viVersionInfo.fileSize; }
    }

    protected internal override void _onHttpLoaded(string _localPath)
    {
        if (string.IsNullOrEmpty(_localPath))
        {
            // With no file there is nothing to unpack, so done is set at once on the calling
            // thread instead of through the task queue.
            setDealDone();
            return;
        }
        _m_sDownloadlocalPath = _localPath;
        Thread thread = new Thread(_writeFileThread);
        thread.Start();
    }

    protected void _writeFileThread()
    {
        try
        {
            _m_rcResourceCore._addPatchFile(_m_viVersionInfo, _m_sDownloadlocalPath, this);
            // Runs only if _addPatchFile did not throw, so the full size is reported only on
            // success.
            _m_lUnzipSize   = _m_viVersionInfo.fileSize;

            try
            {
                if (!string.IsNullOrEmpty(_m_sDownloadlocalPath))
                {
                    File.Delete(_m_sDownloadlocalPath);
                }
            }
            catch (Exception){}

            _m_sDownloadlocalPath = null;
            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(setDealDone));
        }
        catch(Exception)
        {
            try
            {
                if (!string.IsNullOrEmpty(_m_sDownloadlocalPath))
                {
                    File.Delete(_m_sDownloadlocalPath);
                }
            }
            catch (Exception){}

            ALMonoTaskMgr.instance.addMonoTask(ALCommonActionMonoTask.createCommonActionTask(setDealFail));
        }
    }

    //SevenZip.ICodeProgress
    public void SetProgress(Int64 _inSize, Int64 _outSize)
    {
        _m_lUnzipSize = _outSize;
    }
};
}
