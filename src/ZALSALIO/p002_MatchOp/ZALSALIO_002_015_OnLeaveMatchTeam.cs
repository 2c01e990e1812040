/*
 *  离开匹配队伍
 */

namespace ZALSALIO.p002_MatchOp{
	/// <summary>
	/// Notice of leaving a match team, carrying a single 8-byte long, teamId, with order bytes 2
	/// and 15. The full package is 10 bytes. The make methods write the order bytes plus body, or
	/// the body alone; the read methods decode the body alone.
	/// </summary>
	public class ZALSALIO_002_015_OnLeaveMatchTeam:PelneVia._IALProtocolStructure
	{
		/*
		*  离队的人的uid
		*/
		private long teamId;
		

		public ZALSALIO_002_015_OnLeaveMatchTeam()
		{
			teamId = 0;
		}

		public byte getMainOrder(){ return 2; }
		public byte getSubOrder(){ return 15; }
		/**
		* @return 离队的人的uid
		 */
		public long getTeamId()
		{
			return teamId;
		}
		/**
		* @param _teamId 离队的人的uid
		 */
		public void setTeamId(long _teamId)
		{
			this.teamId = _teamId;
		}

		public int GetBufSize()
		{
			// The body is one 8-byte long.
			int _retSize = 8;
			return _retSize;
		}
		/// <summary>
		/// 8 body bytes plus 2 order bytes = 10.
		/// </summary>
		public int GetFullPackBufSize()
		{
			// order 2;
			int _retSize = 10;
			return _retSize;
		}
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			// Reads the single long; nothing else follows in the body.
			teamId = _buf.getLong();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(teamId);
		}

		public byte[] makeFullPackage()
		{
			int _retPackageSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf _retBuf = PelneVia.ALProtocolBuf.allocate(_retPackageSize);
			_retBuf.put(getMainOrder());
			_retBuf.put(getSubOrder());
			PutUnzipBuf(_retBuf);
			return _retBuf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			// A null target gets nothing written.
			if (_recBuf == null)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			// Returns only the 8 bytes of teamId.
			int _retPackageSize = GetBufSize();
			PelneVia.ALProtocolBuf _retBuf = PelneVia.ALProtocolBuf.allocate(_retPackageSize);
			PutUnzipBuf(_retBuf);
			return _retBuf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf wBuf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(wBuf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
