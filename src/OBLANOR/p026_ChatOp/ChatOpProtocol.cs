/*
 * Defines the request messages of protocol group 26, serializing long identifiers and, in two
 * classes, a string through ALProtocolBuf. Every class returns main order 26 and its own sub
 * order, and makeFullPackage writes those two bytes ahead of the body. GetBufSize sizes the buffer
 * that makeFullPackage and makePackage allocate, PutUnzipBuf fills it and ReadUnzipBuf reads the
 * same fields back in the same order. For the fixed-width messages the body is a constant 8 bytes;
 * for the string messages it grows with the content, as reported by
 * ALProtocolCommon.GetStringBufSize. makePackage and readPackage cover the body alone.
 */
using PelneVia;

namespace OBLANOR.p026_ChatOp
{
	/// <summary>
	/// Body is the one 8-byte otherGameUid; a full package is 10 bytes with header 26, 1.
	/// </summary>
	public class OBLANOR_026_001_ReqOtherUser : PelneVia._IALProtocolStructure
	{
		private long otherGameUid = 0L;
	    
	        public byte getMainOrder()
	        {
	            return 26;
	        }

	        public byte getSubOrder()
	        {
	            return 1;
	        }

	    public long getOtherGameUid( )
	    {
	        return otherGameUid;
	    }

	    public void setOtherGameUid(long _otherGameUid)
	     {
	        otherGameUid = _otherGameUid;
	    }

	    /// <summary>
	    /// One long, so 8; with the header, GetFullPackBufSize gives 10.
	    /// </summary>
	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //otherGameUid

	        return nSum;
	    }
	    
	    public int GetFullPackBufSize()
	    {
	        int iLen = 2;
	        iLen += GetBufSize();
	        return iLen;
	    }
	    
	    public void ReadUnzipBuf(ALProtocolBuf _buf)
	    {
	        otherGameUid = _buf.getLong( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(otherGameUid);
	    }

	    /// <summary>
	    /// Allocates 10 bytes and writes 26, 1, then otherGameUid.
	    /// </summary>
	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)1);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)1);
	        		
	        PutUnzipBuf( _recBuf );
	    }
	    

	    public byte[] makePackage()
	    {
	        int iLen = GetBufSize();
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }

	    /// <summary>
	    /// The array is decoded as body only, in the form makePackage produces.
	    /// </summary>
	    public void readPackage(byte[] _buf)
	    {
	        ALProtocolBuf readBuf = new ALProtocolBuf(_buf);
	        ReadUnzipBuf(readBuf);
	    }

	    public void readPackage(ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }

	}
	/// <summary>
	/// Body is the 8-byte reportUid; a full package is 10 bytes with header 26, 2.
	/// </summary>
	public class OBLANOR_026_002_ReqChatReport : PelneVia._IALProtocolStructure
	{
		private long reportUid = 0L;
	    
	        public byte getMainOrder()
	        {
	            return 26;
	        }

	        public byte getSubOrder()
	        {
	            return 2;
	        }

	    public long getReportUid( )
	    {
	        return reportUid;
	    }

	    public void setReportUid(long _reportUid)
	     {
	        reportUid = _reportUid;
	    }

	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //reportUid

	        return nSum;
	    }
	    
	    public int GetFullPackBufSize()
	    {
	        int iLen = 2;
	        iLen += GetBufSize();
	        return iLen;
	    }
	    
	    public void ReadUnzipBuf(ALProtocolBuf _buf)
	    {
	        reportUid = _buf.getLong( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(reportUid);
	    }

	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)2);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)2);
	        		
	        PutUnzipBuf( _recBuf );
	    }
	    

	    public byte[] makePackage()
	    {
	        int iLen = GetBufSize();
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }

	    public void readPackage(byte[] _buf)
	    {
	        ALProtocolBuf readBuf = new ALProtocolBuf(_buf);
	        ReadUnzipBuf(readBuf);
	    }

	    public void readPackage(ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }

	}
	/// <summary>
	/// Same 8-byte reportUid layout as the chat-report request; sub order 3 is what tells them
	/// apart.
	/// </summary>
	public class OBLANOR_026_003_ReqSetChatReportEndTime : PelneVia._IALProtocolStructure
	{
		private long reportUid = 0L;
	    
	        public byte getMainOrder()
	        {
	            return 26;
	        }

	        public byte getSubOrder()
	        {
	            return 3;
	        }

	    public long getReportUid( )
	    {
	        return reportUid;
	    }

	    public void setReportUid(long _reportUid)
	     {
	        reportUid = _reportUid;
	    }

	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //reportUid

	        return nSum;
	    }
	    
	    public int GetFullPackBufSize()
	    {
	        int iLen = 2;
	        iLen += GetBufSize();
	        return iLen;
	    }
	    
	    public void ReadUnzipBuf(ALProtocolBuf _buf)
	    {
	        reportUid = _buf.getLong( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(reportUid);
	    }

	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)3);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    /// <summary>
	    /// A null buffer is ignored; otherwise 26, 3 and reportUid are written.
	    /// </summary>
	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)3);
	        		
	        PutUnzipBuf( _recBuf );
	    }
	    

	    public byte[] makePackage()
	    {
	        int iLen = GetBufSize();
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }

	    public void readPackage(byte[] _buf)
	    {
	        ALProtocolBuf readBuf = new ALProtocolBuf(_buf);
	        ReadUnzipBuf(readBuf);
	    }

	    public void readPackage(ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }

	}
	/// <summary>
	/// Variable-length message: body is the 8-byte sessionId followed by content in the form
	/// putString writes.
	/// </summary>
	public class OBLANOR_026_004_ReqPushMsg : PelneVia._IALProtocolStructure
	{
		private long sessionId = 0L;
		/// <summary>
		/// setContent stores whatever it is given; the default is the empty string.
		/// </summary>
		private string content = string.Empty;
	    
	        public byte getMainOrder()
	        {
	            return 26;
	        }

	        public byte getSubOrder()
	        {
	            return 4;
	        }

	    public long getSessionId( )
	    {
	        return sessionId;
	    }

	    public void setSessionId(long _sessionId)
	     {
	        sessionId = _sessionId;
	    }
	    public string getContent( )
	    {
	        return content;
	    }

	    public void setContent(string _content)
	     {
	        content = _content;
	    }

	    /// <summary>
	    /// Body length is 8 plus what GetStringBufSize reports for content, so it changes after
	    /// setContent; makeFullPackage and makePackage allocate from this value, so it has to cover
	    /// what putString writes.
	    /// </summary>
	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //sessionId
	        nSum += ALProtocolCommon.GetStringBufSize(content); //content

	        return nSum;
	    }
	    
	    public int GetFullPackBufSize()
	    {
	        int iLen = 2;
	        iLen += GetBufSize();
	        return iLen;
	    }
	    
	    /// <summary>
	    /// The string is read after the long, matching PutUnzipBuf; getString decides how many
	    /// bytes it consumes.
	    /// </summary>
	    public void ReadUnzipBuf(ALProtocolBuf _buf)
	    {
	        sessionId = _buf.getLong( );
	        content = _buf.getString( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(sessionId);
	        _buf.putString(content);
	    }

	    /// <summary>
	    /// Size is taken from the current content at call time, so content must be set before
	    /// building the package.
	    /// </summary>
	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)4);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)4);
	        		
	        PutUnzipBuf( _recBuf );
	    }
	    

	    public byte[] makePackage()
	    {
	        int iLen = GetBufSize();
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }

	    public void readPackage(byte[] _buf)
	    {
	        ALProtocolBuf readBuf = new ALProtocolBuf(_buf);
	        ReadUnzipBuf(readBuf);
	    }

	    public void readPackage(ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }

	}
	/// <summary>
	/// Same sessionId-plus-string layout as the push request; only sub order 5 differs on the wire.
	/// </summary>
	public class OBLANOR_026_005_ReqPushBigHornMsg : PelneVia._IALProtocolStructure
	{
		private long sessionId = 0L;
		private string content = string.Empty;
	    
	        public byte getMainOrder()
	        {
	            return 26;
	        }

	        public byte getSubOrder()
	        {
	            return 5;
	        }

	    public long getSessionId( )
	    {
	        return sessionId;
	    }

	    public void setSessionId(long _sessionId)
	     {
	        sessionId = _sessionId;
	    }
	    public string getContent( )
	    {
	        return content;
	    }

	    public void setContent(string _content)
	     {
	        content = _content;
	    }

	    /// <summary>
	    /// 8 for sessionId plus the string's encoded size.
	    /// </summary>
	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //sessionId
	        nSum += ALProtocolCommon.GetStringBufSize(content); //content

	        return nSum;
	    }
	    
	    public int GetFullPackBufSize()
	    {
	        int iLen = 2;
	        iLen += GetBufSize();
	        return iLen;
	    }
	    
	    /// <summary>
	    /// Long first, then string, as written in PutUnzipBuf.
	    /// </summary>
	    public void ReadUnzipBuf(ALProtocolBuf _buf)
	    {
	        sessionId = _buf.getLong( );
	        content = _buf.getString( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(sessionId);
	        _buf.putString(content);
	    }

	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)5);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    /// <summary>
	    /// A null buffer returns without writing; otherwise the header 26, 5 precedes the body.
	    /// </summary>
	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        _recBuf.put((byte)26);
	        _recBuf.put((byte)5);
	        		
	        PutUnzipBuf( _recBuf );
	    }
	    

	    /// <summary>
	    /// Body-only bytes: sessionId, then content.
	    /// </summary>
	    public byte[] makePackage()
	    {
	        int iLen = GetBufSize();
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }

	    public void readPackage(byte[] _buf)
	    {
	        ALProtocolBuf readBuf = new ALProtocolBuf(_buf);
	        ReadUnzipBuf(readBuf);
	    }

	    public void readPackage(ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }

	}
}
