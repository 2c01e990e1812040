/*
 * Carries a single int error code as message 2/82 and converts it to and from bytes through
 * ALProtocolBuf. PutUnzipBuf and ReadUnzipBuf hold the field layout. makePackage writes only the
 * body. makeFullPackage puts the two order bytes first. readPackage reads the error code from the
 * first byte it sees, so it must be given bytes with those two order bytes already skipped.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p002_MatchOp
{
    public class ZALSALIO_002_082_RetCheckReadyConfirm : _IALProtocolStructure
    {
        private int errCode;
        public ZALSALIO_002_082_RetCheckReadyConfirm()
        {
            errCode = 0;
        }
        
		public byte getMainOrder()
		{
		    return 2;
		}
        
		public byte getSubOrder()
		{
		    return 82;
		}
        
		public int getErrCode() 
		{
			return this.errCode;
		}
        
		public void setErrCode( int _errCode ) 
		{
			this.errCode = _errCode;
		}
        public int GetBufSize()
        {
            int nBufSize = 0;
			
			nBufSize += 4;
            
            return nBufSize;
        }
        
        /// <summary>
        /// Two order bytes plus the 4-byte error code, the same total that makeFullPackage
        /// allocates as GetBufSize() + 2.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int nBufSize = 6;
			
            return nBufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			this.errCode = _buf.getInt();
        }

		public void PutUnzipBuf( ALProtocolBuf _buf )
        {
            _buf.putInt( this.errCode );
        }
		
		public byte[] makeFullPackage()
		{
		    int nBufSize = this.GetBufSize() + 2;
		    ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
		    
		    buf.put( 2 );
		    buf.put( 82 );
		    this.PutUnzipBuf( buf );
		    
		    return buf.getBuf();
		}
		
		/// <summary>
		/// Writes nothing when given null. Otherwise it appends the header and body at the buffer's
		/// current position, so the caller must leave room for GetFullPackBufSize bytes.
		/// </summary>
		public void makeFullPackage( ALProtocolBuf _recBuf )
		{
			if( _recBuf == null )
			{
			    return;
			}
			
		    _recBuf.put( 2 );
		    _recBuf.put( 82 );
		    this.PutUnzipBuf( _recBuf );
		}
       
		public byte[] makePackage()
        {
            int nBufSize = this.GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
            
            this.PutUnzipBuf( buf );
            
            return buf.getBuf();
        }
        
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
