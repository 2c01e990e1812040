// Stand-in for YouMe's IM SDK (YIMEngine.DownloadListen): told the results of downloads.
namespace YIMEngine
{
    public interface DownloadListen
    {
        void OnDownloadByUrl(ErrorCode errorcode, string strFromUrl, string strSavePath);
    }
}
