using PelneVia;

namespace ZALSALIO.p002_MatchOp
{
    /// <summary>
    /// Carries an int error code and a long invited UID as a fixed 12-byte body under header bytes
    /// 2 and 8. Both fields go through PutUnzipBuf and ReadUnzipBuf in the same order, int first,
    /// and each package and read method relies on that order. makeFullPackage puts the two header
    /// bytes before the body. makePackage produces the body alone, and readPackage reads it without
    /// consuming any header.
    /// </summary>
    public class ZALSALIO_002_008_RetInvitePlayer : _IALProtocolStructure
    {
		private int		errorCode;
		public  int		getErrorCode(){ return errorCode; }
		public  void	setErrorCode( int _errorCode ){ errorCode = _errorCode; }

		private long	invitedUid;
		public  long	getInvitedUid(){ return invitedUid; }
		public  void	setInvitedUid( long _invitedUid ){ invitedUid = _invitedUid; }

        public ZALSALIO_002_008_RetInvitePlayer()
        {
			errorCode = 0;
			invitedUid = 0L;
        }
        public byte getMainOrder()
        {
            return 2;
        }
        public byte getSubOrder()
        {
            return 8;
        }

        public int GetBufSize()
        {
            // 4 bytes for the error code plus 8 for the UID: 12.
            int _size = 12;

			
            return _size;
        }
        
        public int GetFullPackBufSize()
        {
            int _size = 14;

			
            return _size;
        }
		

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			errorCode = _buf.getInt();

			// The UID begins at body offset 4, right after the int.
			invitedUid = _buf.getLong();

        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(errorCode);

			_buf.putLong(invitedUid);

        }

		public byte[] makeFullPackage()
		{
			int PackSize = GetBufSize() + 2;
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			_protocolBuf.put( 2 );
			_protocolBuf.put( 8 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer is skipped and nothing is written.
            if (_recBuf == null) { return; }

			_recBuf.put( 2 );
			_recBuf.put( 8 );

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
