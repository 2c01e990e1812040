using PelneVia;

namespace ZALSALIO.p002_MatchOp
{
    /// <summary>
    /// Carries one int error code as a 4-byte body under header bytes 2 and 3. makeFullPackage
    /// writes the two header bytes followed by the body, either into a new 6-byte buffer or into a
    /// buffer the caller supplies. makePackage and readPackage handle only the body, and
    /// readPackage does not consume any header bytes. Both makeFullPackage overloads repeat the
    /// values of getMainOrder and getSubOrder as literals, so the three places must agree.
    /// </summary>
    public class ZALSALIO_002_003_ReqCancelNormalMatchResult : _IALProtocolStructure
    {
		private int		errorCode;
		public  int		getErrorCode(){ return errorCode; }
		public  void	setErrorCode( int _errorCode ){ errorCode = _errorCode; }

        public ZALSALIO_002_003_ReqCancelNormalMatchResult()
        {
			errorCode = 0;
        }
        public byte getMainOrder()
        {
            return 2;
        }
        public byte getSubOrder()
        {
            return 3;
        }

        public int GetBufSize()
        {
            // 4 bytes for the one int; makePackage allocates exactly this.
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
			_protocolBuf.put( 3 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // Returns without writing anything when no buffer is given.
            if (_recBuf == null) { return; }

			_recBuf.put( 2 );
			_recBuf.put( 3 );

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
