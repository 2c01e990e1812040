/*
 * Carries a team invitation under header bytes 2 and 9: a team code, the inviter's UID and name,
 * and the current team player count. Unlike the fixed-size messages, the body length depends on
 * the inviter name, so GetBufSize adds the string's encoded size to the 20 fixed bytes on every
 * call. makeFullPackage sizes its buffer from the current name, writes the two header bytes, then
 * writes the body in the order PutUnzipBuf sets. ReadUnzipBuf must follow that same order: long,
 * long, string, int. readPackage reads the body only.
 */
using System;
using PelneVia;

namespace ZALSALIO.p002_MatchOp
{
    public class ZALSALIO_002_009_OnMatchInvite : _IALProtocolStructure
    {
		private long	teamSerialize;  // 组队之后返回给前端的队伍编码
		public  long	getTeamSerialize(){ return teamSerialize; }
		public  void	setTeamSerialize( long _teamSerialize ){ teamSerialize = _teamSerialize; }

		private long	inviterUID;  // 邀请玩家 UID
		public  long	getInviterUID(){ return inviterUID; }
		public  void	setInviterUID( long _inviterUID ){ inviterUID = _inviterUID; }

		private string	inviterName;  // 邀请玩家 姓名
		public  string	getInviterName(){ return inviterName; }
		public  void	setInviterName( string _inviterName ){ inviterName = _inviterName; }

		private int		teamPlayerNum;  // 当前队伍玩家人数
		public  int		getTeamPlayerNum(){ return teamPlayerNum; }
		public  void	setTeamPlayerNum( int _teamPlayerNum ){ teamPlayerNum = _teamPlayerNum; }

        public ZALSALIO_002_009_OnMatchInvite()
        {
			teamSerialize = 0L;
			inviterUID = 0L;
			inviterName = System.String.Empty;
			teamPlayerNum = 0;
        }
        public byte getMainOrder()
        {
            return 2;
        }
        public byte getSubOrder()
        {
            return 9;
        }

        public int GetBufSize()
        {
            // Two longs of 8 bytes and one int of 4: 8 + 8 + 4 = 20, not counting the name.
            int _size = 20;

			// The size counted here for the name must equal what putString writes, or the buffer
			// allocated in makePackage will not fit the body.
			_size += ALProtocolCommon.GetStringBufSize(inviterName);
			
            return _size;
        }
        
        public int GetFullPackBufSize()
        {
            // 20 fixed body bytes plus 2 header bytes; the name's size is added next.
            int _size = 22;

			_size += ALProtocolCommon.GetStringBufSize(inviterName);
			
            return _size;
        }
		

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			teamSerialize = _buf.getLong();

			inviterUID = _buf.getLong();

			// The name lies between the UID and the player count, so the int is found only after
			// getString has consumed the whole string encoding.
			inviterName = _buf.getString();

			teamPlayerNum = _buf.getInt();

        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putLong(teamSerialize);

			_buf.putLong(inviterUID);

			_buf.putString(inviterName);

			_buf.putInt(teamPlayerNum);

        }

		public byte[] makeFullPackage()
		{
			// The size is taken from the name as it stands now; it is computed before any bytes
			// are written, so the name should not change during packing.
			int PackSize = GetBufSize() + 2;
			ALProtocolBuf _protocolBuf = ALProtocolBuf.allocate(PackSize);
			
			_protocolBuf.put( 2 );
			_protocolBuf.put( 9 );

			PutUnzipBuf(_protocolBuf);

			return _protocolBuf.getBuf();
		}

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer writes nothing and returns quietly.
            if (_recBuf == null) { return; }

			_recBuf.put( 2 );
			_recBuf.put( 9 );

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
