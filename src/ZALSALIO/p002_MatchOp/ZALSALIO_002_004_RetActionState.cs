using PelneVia;

namespace ZALSALIO.p002_MatchOp
{
    /// <summary>
    /// Carries an int state followed by a long time as a fixed 12-byte body, under header bytes 2
    /// and 4. PutUnzipBuf writes the int before the long and ReadUnzipBuf reads them in that same
    /// order; swapping one side alone would misread both fields. makeFullPackage puts the two
    /// header bytes before the body, and makePackage and readPackage handle the body only.
    /// readPackage does not skip a header.
    /// </summary>
    public class ZALSALIO_002_004_RetActionState : _IALProtocolStructure
    {
		private int		actionState;
		public  int		getActionState(){ return actionState; }
		public  void	setActionState( int _actionState ){ actionState = _actionState; }

		private long	stateTime;
		public  long	getStateTime(){ return stateTime; }
		public  void	setStateTime( long _stateTime ){ stateTime = _stateTime; }

        public ZALSALIO_002_004_RetActionState()
        {
			actionState = 0;
			stateTime = 0L;
        }
        public byte getMainOrder()
        {
            return 2;
        }
        public byte getSubOrder()
        {
            return 4;
        }

        public int GetBufSize()
        {
            // 4 bytes for the int plus 8 for the long: 4 + 8 = 12.
            int _size = 12;

			
            return _size;
        }
        
        public int GetFullPackBufSize()
        {
            // 12 body bytes + 2 header bytes.
            int _size = 14;

			
            return _size;
        }
		

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			actionState = _buf.getInt();

			// The long is read only after the 4 int bytes have been consumed, matching the write
			// order in PutUnzipBuf.
			stateTime = _buf.getLong();

        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(actionState);

			_buf.putLong(stateTime);

        }

		public byte[] makeFullPackage()
		{
			int PackSize = GetBufSize() + 2;
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			_protocolBuf.put( 2 );
			_protocolBuf.put( 4 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer writes nothing and returns quietly.
            if (_recBuf == null) { return; }

			_recBuf.put( 2 );
			_recBuf.put( 4 );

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
