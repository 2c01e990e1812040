/*
 * Returns a rename result as message 3/4: an int error code followed by the new name string,
 * serialized through ALProtocolBuf. The size methods count 4 bytes for the code plus whatever
 * ALProtocolCommon.GetStringBufSize reports for the name. makePackage and makeFullPackage allocate
 * from that count before PutUnzipBuf fills the buffer.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    public class ZALSALIO_003_004_RetRename : _IALProtocolStructure
    {
        private int errCode;
        private string newName;
        public ZALSALIO_003_004_RetRename()
        {
            errCode = 0;
            newName = "";
        }
        
		public byte getMainOrder()
		{
		    return 3;
		}
        
		public byte getSubOrder()
		{
		    return 4;
		}
        
		public int getErrCode() 
		{
			return this.errCode;
		}
        
		public void setErrCode( int _errCode ) 
		{
			this.errCode = _errCode;
		}
        
		public string getNewName() 
		{
			return this.newName;
		}
        
		public void setNewName( string _newName ) 
		{
			this.newName = _newName;
		}
        public int GetBufSize()
        {
            int nBufSize = 0;
			
			nBufSize += 4;
			nBufSize += ALProtocolCommon.GetStringBufSize( this.newName );
            
            return nBufSize;
        }
        
        public int GetFullPackBufSize()
        {
            // 6 is the 4-byte error code plus the two order bytes. The name's size is added below.
            int nBufSize = 6;
			
			nBufSize += ALProtocolCommon.GetStringBufSize( this.newName );
            
            return nBufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			this.errCode = _buf.getInt();
			// The string is read after the code because PutUnzipBuf writes it second, and nothing
			// in the bytes marks where one field ends and the next begins.
			this.newName = _buf.getString();
        }

		public void PutUnzipBuf( ALProtocolBuf _buf )
        {
            _buf.putInt( this.errCode );
            _buf.putString( this.newName );
        }
		
		public byte[] makeFullPackage()
		{
		    int nBufSize = this.GetBufSize() + 2;
		    ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
		    
		    buf.put( 3 );
		    buf.put( 4 );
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
		    _recBuf.put( 4 );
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
        /// Wraps the array in a new ALProtocolBuf and reads from it. The array must hold the body
        /// only, without the order bytes 3 and 4.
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
