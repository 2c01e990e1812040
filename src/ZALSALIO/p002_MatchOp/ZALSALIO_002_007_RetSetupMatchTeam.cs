using PelneVia;

namespace ZALSALIO.p002_MatchOp
{
    /// <summary>
    /// Carries one int error code as a 4-byte body under header bytes 2 and 7. PutUnzipBuf and
    /// ReadUnzipBuf each move just that int, and every other method is a wrapper around them.
    /// makeFullPackage adds the two header bytes in front of the body. makePackage and readPackage
    /// use the body alone, and readPackage starts reading at the code, not at a header.
    /// </summary>
    public class ZALSALIO_002_007_RetSetupMatchTeam : _IALProtocolStructure
    {
		private int		errorCode;
		public  int		getErrorCode(){ return errorCode; }
		public  void	setErrorCode( int _errorCode ){ errorCode = _errorCode; }

        public ZALSALIO_002_007_RetSetupMatchTeam()
        {
			errorCode = 0;
        }
        public byte getMainOrder()
        {
            return 2;
        }
        public byte getSubOrder()
        {
            return 7;
        }

        public int GetBufSize()
        {
            // One int of 4 bytes, the full body that PutUnzipBuf writes.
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
			_protocolBuf.put( 7 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // Returns at once and writes nothing when the buffer is null.
            if (_recBuf == null) { return; }

			_recBuf.put( 2 );
			_recBuf.put( 7 );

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
