namespace GarvaFen
{
    /// <summary>
    /// What one download hands its file to. ALHttpDownloadMgr calls, on the main thread,
    /// _onHttpLoaded with the local file once it is complete, or setDealFail when every try
    /// failed. The subclass deals with the file and calls setDealDone or setDealFail when it is
    /// through.
    /// </summary>
    public abstract class _AALHttpDownloadDelegate
    {
        private volatile bool _m_bIsDealDone;
        private volatile bool _m_bIsDealFail;

        protected _AALHttpDownloadDelegate()
        {
            _m_bIsDealDone = false;
            _m_bIsDealFail = false;
        }

        public bool isDealDone
        {
            get { return _m_bIsDealDone; }
        }

        public bool isDealFail
        {
            get { return _m_bIsDealFail; }
        }

        public void setDealDone()
        {
            _m_bIsDealDone = true;
        }

        public void setDealFail()
        {
            _m_bIsDealFail = true;
        }

        /// <summary>
        /// The download is complete in the file _localPath.
        /// </summary>
        protected internal abstract void _onHttpLoaded(string _localPath);
    }
}
