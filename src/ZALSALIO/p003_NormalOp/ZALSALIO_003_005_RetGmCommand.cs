/*
 * Returns a GM command's result text as message 3/5, with a body made of a single string written
 * by ALProtocolBuf.putString. The body size is whatever ALProtocolCommon.GetStringBufSize reports
 * for result, and the full package adds two order bytes in front.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p003_NormalOp
{
    public class ZALSALIO_003_005_RetGmCommand : _IALProtocolStructure
    {
        private string result;
        public ZALSALIO_003_005_RetGmCommand()
        {
            result = "";
        }
        
		public byte getMainOrder()
		{
		    return 3;
		}
        
		public byte getSubOrder()
		{
		    return 5;
		}
        
		public string getResult() 
		{
			return this.result;
		}
        
		public void setResult( string _result ) 
		{
			this.result = _result;
		}
        public int GetBufSize()
        {
            int nBufSize = 0;
			
			nBufSize += ALProtocolCommon.GetStringBufSize( this.result );
            
            return nBufSize;
        }
        
        public int GetFullPackBufSize()
        {
            // Only the two order bytes are fixed. Everything else is the string's size.
            int nBufSize = 2;
			
			nBufSize += ALProtocolCommon.GetStringBufSize( this.result );
            
            return nBufSize;
        }
        
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			this.result = _buf.getString();
        }

		public void PutUnzipBuf( ALProtocolBuf _buf )
        {
            _buf.putString( this.result );
        }
		
		/// <summary>
		/// Order bytes 3 and 5 go first, matching getMainOrder and getSubOrder, and the body
		/// follows in the same buffer.
		/// </summary>
		public byte[] makeFullPackage()
		{
		    int nBufSize = this.GetBufSize() + 2;
		    ALProtocolBuf buf = ALProtocolBuf.allocate( nBufSize );
		    
		    buf.put( 3 );
		    buf.put( 5 );
		    this.PutUnzipBuf( buf );
		    
		    return buf.getBuf();
		}
		
		/// <summary>
		/// Returns without writing when given null. Otherwise it appends at the caller's current
		/// position.
		/// </summary>
		public void makeFullPackage( ALProtocolBuf _recBuf )
		{
			if( _recBuf == null )
			{
			    return;
			}
			
		    _recBuf.put( 3 );
		    _recBuf.put( 5 );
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
        
        /// <summary>
        /// Reads from the buffer's current position, so the caller must already be past any order
        /// bytes.
        /// </summary>
        public void readPackage( ALProtocolBuf _buf )
        {
            this.ReadUnzipBuf( _buf );
        }
    }
}
