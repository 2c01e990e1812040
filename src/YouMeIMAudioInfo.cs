/*
 * Holds one finished speech recording as read-only values: request id, download URL, duration,
 * file size, local path and recognized text. retStartAudioSpeech creates it only on success and
 * hands it to the caller's callback.
 */
using System;

public class YouMeIMAudioInfo
{
	public UInt64 ulRequestID 
    { 
        get { return _m_ulRequestID; }
    }
    public string strDownloadURL 
    { 
        get { return _m_strDownloadURL; }
    }
    public int iDuration 
    { 
        get { return _m_iDuration; }
    }
    public int iFileSize 
    { 
        get { return _m_iFileSize; }
    }
    public string strLocalPath 
    { 
        get { return _m_strLocalPath; }
    }
    public string strText 
    { 
        get { return _m_strText; }
    }


	private UInt64 	_m_ulRequestID;
	private string 	_m_strDownloadURL;
	private int 	_m_iDuration;
	private int 	_m_iFileSize;
	private string 	_m_strLocalPath;
	private string 	_m_strText;

	/// <summary>
	/// Values are stored exactly as given, with no checks.
	/// </summary>
	public YouMeIMAudioInfo(UInt64 _iRequestID, string _strDownloadURL, int _iDuration, int _iFileSize, string _strLocalPath, string _strText)
	{
		_m_ulRequestID 		= _iRequestID;
		_m_strDownloadURL 	= _strDownloadURL;
		_m_iDuration 		= _iDuration;
		_m_iFileSize 		= _iFileSize;
		_m_strLocalPath 	= _strLocalPath;
		_m_strText 			= _strText;
	}
}
