// Stand-in for YouMe's IM SDK (YIMEngine.MessageListen): told about speech recordings (the
// recording's volume, and its result once stopped).
using System;

namespace YIMEngine
{
    public interface MessageListen
    {
        void OnStopAudioSpeechStatus(ErrorCode errorcode, UInt64 iRequestID, string strDownloadURL, int iDuration, int iFileSize, string strLocalPath, string strText);
        void OnRecordVolume(int volume);
    }
}
