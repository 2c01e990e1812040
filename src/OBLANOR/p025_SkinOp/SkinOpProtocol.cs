/*
 * Defines the request messages of protocol group 25, each serializing a fixed set of long fields
 * through ALProtocolBuf. Each class gives main order 25 and a distinct sub order, which
 * makeFullPackage writes as a two-byte header before the body. GetBufSize, PutUnzipBuf and
 * ReadUnzipBuf describe one layout from three sides: its length, its write order and its read
 * order. makePackage and readPackage handle the body without the header. Two classes share an
 * identical actorID-then-skinID layout and differ only in sub order, so the header is what tells
 * them apart.
 */
using PelneVia;

namespace OBLANOR.p025_SkinOp
{
	/// <summary>
	/// Carries no fields: body size 0, and a full package is the two bytes 25 and 1.
	/// </summary>
	public class OBLANOR_025_001_ReqAllSkinInfoList : PelneVia._IALProtocolStructure
	{
	    
	        public byte getMainOrder()
	        {
	            return 25;
	        }

	        public byte getSubOrder()
	        {
	            return 1;
	        }

	    /// <summary>
	    /// No fields, so the body length is 0 and makePackage allocates zero bytes.
	    /// </summary>
	    public int GetBufSize()
	    {
	        int nSum = 0;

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
	    }
	    
	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	    }

	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)25);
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
	        _recBuf.put((byte)25);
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
	/// Body is actorID then skinID, 8 + 8 = 16 bytes, or 18 with the header 25, 2.
	/// </summary>
	public class OBLANOR_025_002_ReqSetUsingSkin : PelneVia._IALProtocolStructure
	{
		private long actorID = 0L;
		private long skinID = 0L;
	    
	        public byte getMainOrder()
	        {
	            return 25;
	        }

	        public byte getSubOrder()
	        {
	            return 2;
	        }

	    public long getActorID( )
	    {
	        return actorID;
	    }

	    public void setActorID(long _actorID)
	     {
	        actorID = _actorID;
	    }
	    public long getSkinID( )
	    {
	        return skinID;
	    }

	    public void setSkinID(long _skinID)
	     {
	        skinID = _skinID;
	    }

	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //actorID
	        nSum += 8; //skinID

	        return nSum;
	    }
	    
	    public int GetFullPackBufSize()
	    {
	        int iLen = 2;
	        iLen += GetBufSize();
	        return iLen;
	    }
	    
	    /// <summary>
	    /// Both fields are longs, so swapping the read order would not fail but would silently
	    /// exchange the two IDs; keep it matching PutUnzipBuf.
	    /// </summary>
	    public void ReadUnzipBuf(ALProtocolBuf _buf)
	    {
	        actorID = _buf.getLong( );
	        skinID = _buf.getLong( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(actorID);
	        _buf.putLong(skinID);
	    }

	    /// <summary>
	    /// Allocates GetBufSize() + 2 = 18 bytes and fills them as 25, 2, actorID, skinID.
	    /// </summary>
	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)25);
	        _recBuf.put((byte)2);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    /// <summary>
	    /// A null buffer returns without writing anything.
	    /// </summary>
	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        _recBuf.put((byte)25);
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

	    /// <summary>
	    /// Decodes a body-only array, such as one from makePackage; no header bytes are skipped.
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
	/// Same 16-byte layout as the set-using-skin request; only sub order 3 distinguishes the two on
	/// the wire.
	/// </summary>
	public class OBLANOR_025_003_ReqUpdateSkinInfo : PelneVia._IALProtocolStructure
	{
		private long actorID = 0L;
		private long skinID = 0L;
	    
	        public byte getMainOrder()
	        {
	            return 25;
	        }

	        public byte getSubOrder()
	        {
	            return 3;
	        }

	    public long getActorID( )
	    {
	        return actorID;
	    }

	    public void setActorID(long _actorID)
	     {
	        actorID = _actorID;
	    }
	    public long getSkinID( )
	    {
	        return skinID;
	    }

	    public void setSkinID(long _skinID)
	     {
	        skinID = _skinID;
	    }

	    /// <summary>
	    /// 8 + 8 = 16, header excluded.
	    /// </summary>
	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //actorID
	        nSum += 8; //skinID

	        return nSum;
	    }
	    
	    public int GetFullPackBufSize()
	    {
	        int iLen = 2;
	        iLen += GetBufSize();
	        return iLen;
	    }
	    
	    /// <summary>
	    /// actorID first, then skinID, matching PutUnzipBuf.
	    /// </summary>
	    public void ReadUnzipBuf(ALProtocolBuf _buf)
	    {
	        actorID = _buf.getLong( );
	        skinID = _buf.getLong( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(actorID);
	        _buf.putLong(skinID);
	    }

	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)25);
	        _recBuf.put((byte)3);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        _recBuf.put((byte)25);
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
	/// Body is one 8-byte skinID; a full package is 10 bytes beginning 25, 4.
	/// </summary>
	public class OBLANOR_025_004_ReqBuySkin : PelneVia._IALProtocolStructure
	{
		private long skinID = 0L;
	    
	        public byte getMainOrder()
	        {
	            return 25;
	        }

	        public byte getSubOrder()
	        {
	            return 4;
	        }

	    public long getSkinID( )
	    {
	        return skinID;
	    }

	    public void setSkinID(long _skinID)
	     {
	        skinID = _skinID;
	    }

	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //skinID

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
	        skinID = _buf.getLong( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(skinID);
	    }

	    /// <summary>
	    /// Header values here duplicate getMainOrder and getSubOrder rather than calling them, so
	    /// changing the sub order means editing both places.
	    /// </summary>
	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)25);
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
	        _recBuf.put((byte)25);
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

	    /// <summary>
	    /// The caller's buffer must already be positioned at the body, past the header.
	    /// </summary>
	    public void readPackage(ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }

	}
}
