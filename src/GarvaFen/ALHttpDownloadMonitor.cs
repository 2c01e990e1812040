/*
 * Works as a mono task that pops and starts one queued download.
 */
using GarvaFen;
using UnityEngine;

namespace GarvaFen {
    /// <summary>
    /// 下载监视器：监视下载器是否是处于挂起状态 所以会与 HttpManager的HttpSyncQueue消息队列中的 require_url 进行比对，用以确定外部下载队列是否处于挂起状态
    /// </summary>
    public class ALHttpDownloadMonitor : GarvaFen._IALBaseMonoTask {

        private ALHttpDownloadMgr _m_dmDownloadMgr = null;

        protected internal ALHttpDownloadMonitor(ALHttpDownloadMgr _mgr) {
            _m_dmDownloadMgr = _mgr;
        }

        public void deal() {
            // Re-queues itself for the next frame only while _popAndDownload returns true, so a
            // false result ends the polling chain.
            if (_m_dmDownloadMgr._popAndDownload()) {
                GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(this);
            }
        }
    }
}
