using PelneVia;

namespace ZALSALIO.p002_MatchOp
{
    /// <summary>
    /// Carries one int error code as a 4-byte body under header bytes 2 and 6. makeFullPackage
    /// builds a 6-byte package with the header bytes first, or writes the same bytes into a buffer
    /// the caller supplies. makePackage returns the body alone, and readPackage reads it back
    /// without expecting a header. The literal header bytes in both makeFullPackage overloads
    /// repeat getMainOrder and getSubOrder and must change with them.
    /// </summary>
    public class ZALSALIO_002_006_RetConfirmMatchReady : _IALProtocolStructure
    {
		private int		errorCode;
		public  int		getErrorCode(){ return errorCode; }
		public  void	setErrorCode( int _errorCode ){ errorCode = _errorCode; }

        public ZALSALIO_002_006_RetConfirmMatchReady()
        {
			errorCode = 0;
        }
        public byte getMainOrder()
        {
            return 2;
        }
        public byte getSubOrder()
        {
            return 6;
        }

        public int GetBufSize()
        {
            // One int of 4 bytes; makePackage allocates exactly this.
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
			_protocolBuf.put( 6 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer leaves nothing written and raises no error.
            if (_recBuf == null) { return; }

			_recBuf.put( 2 );
			_recBuf.put( 6 );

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
            ALProtocolBuf recBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(recBuf);
        }
        
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }

    }
}
