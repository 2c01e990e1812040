/*
 * Defines the request messages of protocol group 24, each a fixed-layout record that serializes
 * its fields through ALProtocolBuf. Every class reports main order 24 and its own sub order, and
 * makeFullPackage writes those two bytes as a header before the body. GetBufSize gives the body
 * length, PutUnzipBuf writes the fields and ReadUnzipBuf reads them back in the same order, so the
 * three must change together. makePackage and readPackage handle the body alone, without the two
 * header bytes. Two of the classes carry no fields, so their body is empty and a full package is
 * just the header.
 */
using System;
using PelneVia;

namespace OBLANOR.p024_PveOp
{
	/// <summary>
	/// Request with no fields: GetBufSize is 0, so makeFullPackage yields just the two header bytes
	/// 24 and 2, and makePackage yields an empty body.
	/// </summary>
	public class OBLANOR_024_002_ReqChapterRewardTakenList : PelneVia._IALProtocolStructure
	{
	    
	        /// <summary>
	        /// Main order byte shared by every message in this group; makeFullPackage writes it
	        /// first.
	        /// </summary>
	        public byte getMainOrder()
	        {
	            return 24;
	        }

	        /// <summary>
	        /// Sub order that tells this message apart from the others in group 24; makeFullPackage
	        /// hardcodes the same value instead of calling this, so both places must be changed
	        /// together.
	        /// </summary>
	        public byte getSubOrder()
	        {
	            return 2;
	        }

	    public int GetBufSize()
	    {
	        int nSum = 0;

	        return nSum;
	    }
	    
	    /// <summary>
	    /// Adds the 2 header bytes (main and sub order) to the body size; here 0 + 2 = 2.
	    /// </summary>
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

	    /// <summary>
	    /// Allocates exactly header plus body, then writes main order, sub order and body in that
	    /// order.
	    /// </summary>
	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)24);
	        _recBuf.put((byte)2);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    /// <summary>
	    /// Writes header and body into a buffer the caller supplies; a null buffer is ignored
	    /// without error or output. GetFullPackBufSize gives the number of bytes this adds.
	    /// </summary>
	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        _recBuf.put((byte)24);
	        _recBuf.put((byte)2);
	        		
	        PutUnzipBuf( _recBuf );
	    }
	    

	    /// <summary>
	    /// Serializes the body alone, without the main and sub order bytes.
	    /// </summary>
	    public byte[] makePackage()
	    {
	        int iLen = GetBufSize();
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }

	    /// <summary>
	    /// ReadUnzipBuf reads no header, so the array is decoded as body from wherever the wrapped
	    /// buffer starts reading.
	    /// </summary>
	    public void readPackage(byte[] _buf)
	    {
	        ALProtocolBuf readBuf = new ALProtocolBuf(_buf);
	        ReadUnzipBuf(readBuf);
	    }

	    /// <summary>
	    /// Reads only the body, so the caller's buffer must already be past the two header bytes.
	    /// </summary>
	    public void readPackage(ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }

	}
	/// <summary>
	/// Body is 13 bytes: levelId (8), isPassed (1), starNum (4); a full package is 15 bytes
	/// starting 24, 3.
	/// </summary>
	public class OBLANOR_024_003_ReqCommitLevel : PelneVia._IALProtocolStructure
	{
		private long levelId = 0L;
		/// <summary>
		/// Sent on the wire as one byte, 1 for true and 0 for false.
		/// </summary>
		private Boolean isPassed = false;
		private int starNum = 0;
	    
	        public byte getMainOrder()
	        {
	            return 24;
	        }

	        public byte getSubOrder()
	        {
	            return 3;
	        }

	    public long getLevelId( )
	    {
	        return levelId;
	    }

	    public void setLevelId(long _levelId)
	     {
	        levelId = _levelId;
	    }
	    public Boolean getIsPassed( )
	    {
	        return isPassed;
	    }

	    public void setIsPassed(Boolean _isPassed)
	     {
	        isPassed = _isPassed;
	    }
	    public int getStarNum( )
	    {
	        return starNum;
	    }

	    public void setStarNum(int _starNum)
	     {
	        starNum = _starNum;
	    }

	    /// <summary>
	    /// Fixed widths sum to 8 + 1 + 4 = 13; makeFullPackage and makePackage allocate exactly
	    /// this much, so it has to match what PutUnzipBuf writes.
	    /// </summary>
	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //levelId
	        nSum += 1; //isPassed
	        nSum += 4; //starNum

	        return nSum;
	    }
	    
	    public int GetFullPackBufSize()
	    {
	        int iLen = 2;
	        iLen += GetBufSize();
	        return iLen;
	    }
	    
	    /// <summary>
	    /// Field order mirrors PutUnzipBuf: long, byte, int; any other order would assign the bytes
	    /// to the wrong fields.
	    /// </summary>
	    public void ReadUnzipBuf(ALProtocolBuf _buf)
	    {
	        levelId = _buf.getLong( );
	        // Any nonzero byte decodes as true, so a received 2 reads back as true even though
	        // PutUnzipBuf only writes 0 or 1.
	        isPassed = (_buf.get( ) != 0);
	        starNum = _buf.getInt( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(levelId);
	        // Boolean packed into a single byte.
	        _buf.put( (byte)(isPassed ? 1 : 0) );
	        _buf.putInt(starNum);
	    }

	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)24);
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
	        _recBuf.put((byte)24);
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
	/// Body is 12 bytes, chapterId (8) then index (4); a full package is 14 bytes with header 24,
	/// 4.
	/// </summary>
	public class OBLANOR_024_004_ReqTakeChapterReward : PelneVia._IALProtocolStructure
	{
		private long chapterId = 0L;
		private int index = 0;
	    
	        public byte getMainOrder()
	        {
	            return 24;
	        }

	        public byte getSubOrder()
	        {
	            return 4;
	        }

	    public long getChapterId( )
	    {
	        return chapterId;
	    }

	    public void setChapterId(long _chapterId)
	     {
	        chapterId = _chapterId;
	    }
	    public int getIndex( )
	    {
	        return index;
	    }

	    public void setIndex(int _index)
	     {
	        index = _index;
	    }

	    /// <summary>
	    /// 8 + 8-byte-free index: 8 + 4 = 12.
	    /// </summary>
	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //chapterId
	        nSum += 4; //index

	        return nSum;
	    }
	    
	    public int GetFullPackBufSize()
	    {
	        int iLen = 2;
	        iLen += GetBufSize();
	        return iLen;
	    }
	    
	    /// <summary>
	    /// chapterId is read before index, matching the write order in PutUnzipBuf.
	    /// </summary>
	    public void ReadUnzipBuf(ALProtocolBuf _buf)
	    {
	        chapterId = _buf.getLong( );
	        index = _buf.getInt( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(chapterId);
	        _buf.putInt(index);
	    }

	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)24);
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
	        _recBuf.put((byte)24);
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
	/// Body is the single 8-byte levelId, so a full package is 10 bytes beginning 24, 5.
	/// </summary>
	public class OBLANOR_024_005_ReqEnterPVELevel : PelneVia._IALProtocolStructure
	{
		private long levelId = 0L;
	    
	        public byte getMainOrder()
	        {
	            return 24;
	        }

	        public byte getSubOrder()
	        {
	            return 5;
	        }

	    public long getLevelId( )
	    {
	        return levelId;
	    }

	    public void setLevelId(long _levelId)
	     {
	        levelId = _levelId;
	    }

	    public int GetBufSize()
	    {
	        int nSum = 0;
	        nSum += 8; //levelId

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
	        levelId = _buf.getLong( );
	    }

	    // put

	    public void PutUnzipBuf(ALProtocolBuf _buf)
	    {
	        _buf.putLong(levelId);
	    }

	    public byte[] makeFullPackage()
	    {
	        int iLen = GetBufSize()+2;
	        ALProtocolBuf _recBuf = ALProtocolBuf.allocate(iLen);
	        _recBuf.put((byte)24);
	        _recBuf.put((byte)5);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        _recBuf.put((byte)24);
	        _recBuf.put((byte)5);
	        		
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
	/// Like the chapter-reward list request, carries no fields, so the full package is just the
	/// bytes 24 and 6.
	/// </summary>
	public class OBLANOR_024_006_ReqLeavePVELevel : PelneVia._IALProtocolStructure
	{
	    
	        public byte getMainOrder()
	        {
	            return 24;
	        }

	        public byte getSubOrder()
	        {
	            return 6;
	        }

	    /// <summary>
	    /// No fields, so the body length is 0 and makePackage allocates an empty buffer.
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
	        _recBuf.put((byte)24);
	        _recBuf.put((byte)6);
	        
	        PutUnzipBuf( _recBuf );
	        return _recBuf.getBuf();
	    }
	    

	    public void makeFullPackage(ALProtocolBuf _recBuf)
	    {
	        if ( _recBuf == null )
	        {
	            return;
	        }
	        // Same header values as the allocating makeFullPackage; both copies must stay in step
	        // with getSubOrder.
	        _recBuf.put((byte)24);
	        _recBuf.put((byte)6);
	        		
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
}
