/*
 * Carries a single int error code as a 4-byte body under header bytes 2 and 1. makeFullPackage
 * either allocates a 6-byte buffer or writes into one the caller passes, putting the two header
 * bytes first and the code after them. makePackage and readPackage work on the 4-byte body alone,
 * and readPackage never reads a header. The header bytes are hard-coded in both makeFullPackage
 * overloads and must match getMainOrder and getSubOrder.
 */
using PelneVia;

namespace ZALSALIO.p002_MatchOp
{
    public class ZALSALIO_002_001_ReqStartNormalMatchResult : _IALProtocolStructure
    {
		private int		errorCode;
		public  int		getErrorCode(){ return errorCode; }
		public  void	setErrorCode( int _errorCode ){ errorCode = _errorCode; }

        public ZALSALIO_002_001_ReqStartNormalMatchResult()
        {
			errorCode = 0;
        }
        public byte getMainOrder()
        {
            return 2;
        }
        public byte getSubOrder()
        {
            return 1;
        }

        public int GetBufSize()
        {
            // The error code is one int of 4 bytes, and makePackage allocates exactly this size.
            int _size = 4;

			
            return _size;
        }
        
        public int GetFullPackBufSize()
        {
            int _size = 6;

			
            return _size;
        }
		

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			errorCode = _buf.getInt();

        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(errorCode);

        }

		public byte[] makeFullPackage()
		{
			int PackSize = GetBufSize() + 2;
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			_protocolBuf.put( 2 );
			_protocolBuf.put( 1 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // With no buffer supplied, nothing is written and no error is raised.
            if (_recBuf == null) { return; }

			_recBuf.put( 2 );
			_recBuf.put( 1 );

            PutUnzipBuf(_recBuf);
        }
        
        public byte[] makePackage()
        {
			int PackSize = GetBufSize();
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
        }
		
        public void readPackage(byte[] _buf)
        {
            // The array is wrapped as is and read from the body's first field, with no header
            // skipped.
            ALProtocolBuf recBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(recBuf);
        }
        
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }

    }
}
