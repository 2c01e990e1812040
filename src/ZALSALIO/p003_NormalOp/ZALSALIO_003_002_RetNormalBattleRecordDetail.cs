/*
 * Packs an error code, a long record id and a record string as message 3/2 through ALProtocolBuf.
 * Fields go on the wire in a fixed order: int, then long, then string. ReadUnzipBuf must consume
 * them in that same order. The string's share of the buffer size comes from
 * ALProtocolCommon.GetStringBufSize.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    public class ZALSALIO_003_002_RetNormalBattleRecordDetail : _IALProtocolStructure
    {
        private int errCode;
        private long recordId;
        private string sRecord;
        public ZALSALIO_003_002_RetNormalBattleRecordDetail()
        {
            errCode = 0;
            recordId = 0;
            sRecord = "";
        }
        
		public byte getMainOrder()
		{
		    return 3;
		}
        
		public byte getSubOrder()
		{
		    return 2;
		}
        
		public int getErrCode() 
		{
			return this.errCode;
		}
        
		public void setErrCode( int _errCode ) 
		{
			this.errCode = _errCode;
		}
        
		public long getRecordId() 
		{
			return this.recordId;
		}
        
		public void setRecordId( long _recordId ) 
		{
			this.recordId = _recordId;
		}
        
		public string getSRecord() 
		{
			return this.sRecord;
		}
        
		public void setSRecord( string _sRecord ) 
		{
			this.sRecord = _sRecord;
		}
        public int GetBufSize()
        {
            int nBufSize = 0;
			
			// 4 bytes for the error code and 8 for the record id.
			nBufSize += 12;
			nBufSize += ALProtocolCommon.GetStringBufSize( this.sRecord );
            
            return nBufSize;
        }
        
        public int GetFullPackBufSize()
        {
            // 14 is the 12 fixed body bytes plus the two order bytes written ahead of the body.
            int nBufSize = 14;
			
			nBufSize += ALProtocolCommon.GetStringBufSize( this.sRecord );
            
            return nBufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			this.errCode = _buf.getInt();
			this.recordId = _buf.getLong();
			this.sRecord = _buf.getString();
        }

		public void PutUnzipBuf( ALProtocolBuf _buf )
        {
            _buf.putInt( this.errCode );
            _buf.putLong( this.recordId );
            _buf.putString( this.sRecord );
        }
		
		/// <summary>
		/// Allocates GetBufSize() + 2 so that the order bytes 3 and 2 and the body fit in one
		/// buffer.
		/// </summary>
		public byte[] makeFullPackage()
		{
		    int nBufSize = this.GetBufSize() + 2;
		    ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
		    
		    buf.put( 3 );
		    buf.put( 2 );
		    this.PutUnzipBuf( buf );
		    
		    return buf.getBuf();
		}
		
		public void makeFullPackage( ALProtocolBuf _recBuf )
		{
			if( _recBuf == null )
			{
			    return;
			}
			
		    _recBuf.put( 3 );
		    _recBuf.put( 2 );
		    this.PutUnzipBuf( _recBuf );
		}
       
		public byte[] makePackage()
        {
            int nBufSize = this.GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
            
            this.PutUnzipBuf( buf );
            
            return buf.getBuf();
        }
        
        /// <summary>
        /// Expects only the body. Bytes from makeFullPackage start with the order bytes 3 and 2,
        /// which would be read as part of the error code unless skipped first.
        /// </summary>
        public void readPackage( byte[] _buf )
        {
            ALProtocolBuf buf = new ALProtocolBuf( _buf );
            this.ReadUnzipBuf( buf );
        }
        
        public void readPackage( ALProtocolBuf _buf )
        {
            this.ReadUnzipBuf( _buf );
        }
    }
}
