using PelneVia;

namespace ZALSALIO.p002_MatchOp
{
    /// <summary>
    /// Carries an int team state and a long time as a fixed 12-byte body under header bytes 2 and
    /// 5. The int always comes first and the long second, both when PutUnzipBuf writes and when
    /// ReadUnzipBuf reads. makeFullPackage prepends the two header bytes, while makePackage
    /// produces the bare body. Both readPackage overloads expect that bare body, since they read no
    /// header before the fields.
    /// </summary>
    public class ZALSALIO_002_005_RetTeamState : _IALProtocolStructure
    {
		private int		teamState;
		public  int		getTeamState(){ return teamState; }
		public  void	setTeamState( int _teamState ){ teamState = _teamState; }

		private long	stateTime;
		public  long	getStateTime(){ return stateTime; }
		public  void	setStateTime( long _stateTime ){ stateTime = _stateTime; }

        public ZALSALIO_002_005_RetTeamState()
        {
			teamState = 0;
			stateTime = 0L;
        }
        public byte getMainOrder()
        {
            return 2;
        }
        public byte getSubOrder()
        {
            return 5;
        }

        public int GetBufSize()
        {
            // The int is 4 bytes and the long 8, giving 12.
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
			teamState = _buf.getInt();

			// Must follow the int read; the long sits at body offset 4.
			stateTime = _buf.getLong();

        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(teamState);

			_buf.putLong(stateTime);

        }

		public byte[] makeFullPackage()
		{
			int PackSize = GetBufSize() + 2;
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			_protocolBuf.put( 2 );
			_protocolBuf.put( 5 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // Nothing is written when the buffer is null.
            if (_recBuf == null) { return; }

			_recBuf.put( 2 );
			_recBuf.put( 5 );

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
