/*
 * Defines seven message bodies under main order 17, sub orders 1 to 7. Each can write an optional
 * two-byte header of those orders followed by its fields, and can read the fields back. Two of
 * them embed a lineup record, written as a 32-bit length followed by the record's own bytes; the
 * reader uses that length to find where the next data starts. Two carry no fields, and the rest
 * carry a single int or 64-bit value. Allocation in every make method depends on GetBufSize
 * matching the bytes PutUnzipBuf writes.
 */
namespace OBLANOR.p017_CasualOp
{
	//设置所有参加随机赛排队的队形信息
	public class OBLANOR_017_001_ReqSetLineupInAll : PelneVia._IALProtocolStructure
	{
        /// <summary>
        /// The constructor creates this so that GetBufSize, PutUnzipBuf and ReadUnzipBuf can call
        /// into it without a null check; if setLineup is given null, all three throw on their first
        /// use of it.
        /// </summary>
        private Common.Common_Lineup lineup;

		public OBLANOR_017_001_ReqSetLineupInAll()
		{
            lineup = new Common.Common_Lineup();
		}

		public byte getMainOrder(){ return 17; }
		public byte getSubOrder(){ return 1; }
        public Common.Common_Lineup getLineup() { return lineup; }
        public void setLineup(Common.Common_Lineup _lineup) { lineup = _lineup; }
        public int GetBufSize()
		{
			int buf_size = 0;
			// The 4 covers the int length prefix that PutUnzipBuf writes before the lineup: if the
			// lineup's own size is 12, the body is 16 bytes and the full package 18.
			buf_size += 4 + lineup.GetBufSize();
			return buf_size;
		}
		public int GetFullPackBufSize(){ return GetBufSize() + 2; }
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			// The prefix records how many bytes the lineup occupies on the wire, which need not
			// equal how many the lineup's reader consumes.
			int lineupBufSize = _buf.getInt();
			int lineupTemp = _buf.getCurPos();
			lineup.ReadUnzipBuf(_buf);
			// Jumping to start plus the prefixed length, rather than staying where the lineup
			// reader stopped, keeps whatever follows aligned: with a prefix of 20 and a reader
			// that consumes 16, the position still moves past all 20 bytes.
			_buf.setPosition(lineupTemp + lineupBufSize);
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			// The prefix comes from the lineup's GetBufSize, so that method and the lineup's
			// writer must agree; otherwise the reader's jump lands at the wrong offset.
			_buf.putInt(lineup.GetBufSize());
			lineup.PutUnzipBuf(_buf);
		}
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			// Only null is checked; the caller must already have room for GetFullPackBufSize bytes
			// in this buffer.
			if (null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			// Leaves out the order bytes, so the result is the body only, the form readPackage
			// expects.
			int bufSize = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};
	//设置库内参加随机赛排队的队形信息
	public class OBLANOR_017_002_ReqSetLineupInOwned : PelneVia._IALProtocolStructure
	{
        /// <summary>
        /// Written first, ahead of the lineup's length prefix; a default-constructed request sends
        /// 0.
        /// </summary>
        private long teamConfigID;
        private Common.Common_Lineup lineup;

		public OBLANOR_017_002_ReqSetLineupInOwned()
		{
            teamConfigID = 0;
            lineup = new Common.Common_Lineup();
		}

		public byte getMainOrder(){ return 17; }
		public byte getSubOrder(){ return 2; }
        public long getTeamConfigID() { return teamConfigID; }
        public void setTeamConfigID(long _teamConfigID) { teamConfigID = _teamConfigID; }
        public Common.Common_Lineup getLineup() { return lineup; }
        public void setLineup(Common.Common_Lineup _lineup) { lineup = _lineup; }
        public int GetBufSize()
		{
			int buf_size = 0;
			// Eight for the id, then 4 plus the lineup size for the prefixed lineup, in the same
			// order PutUnzipBuf writes them; a 12-byte lineup gives a 24-byte body.
			buf_size += 8;
			buf_size += 4 + lineup.GetBufSize();
			return buf_size;
		}
		public int GetFullPackBufSize(){ return GetBufSize() + 2; }
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			// Fields are read in exactly the order PutUnzipBuf writes them: id, lineup length,
			// lineup bytes.
			teamConfigID = _buf.getLong();
			int lineupBufSize = _buf.getInt();
			int lineupTemp = _buf.getCurPos();
			lineup.ReadUnzipBuf(_buf);
			// As in sub order 1, the position is set from the prefix, so the end of this body is
			// fixed by the sender's length and not by the lineup reader.
			_buf.setPosition(lineupTemp + lineupBufSize);
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(teamConfigID);
			_buf.putInt(lineup.GetBufSize());
			lineup.PutUnzipBuf(_buf);
		}
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if (null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			int bufSize = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};
	//请求卡片分类选择树状态
	public class OBLANOR_017_003_ReqQueryCardChoices : PelneVia._IALProtocolStructure
	{
		public OBLANOR_017_003_ReqQueryCardChoices()
		{
		}

		public byte getMainOrder(){ return 17; }
		public byte getSubOrder(){ return 3; }
		/// <summary>
		/// No fields, so the full package is only main order 17 and sub order 3, and reading
		/// consumes nothing.
		/// </summary>
		public int GetBufSize()
		{
			int buf_size = 0;
			return buf_size;
		}
		public int GetFullPackBufSize(){ return GetBufSize() + 2; }
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
		}
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if (null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			int bufSize = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};
	//选择卡片
	public class OBLANOR_017_004_ReqChooseCard : PelneVia._IALProtocolStructure
	{
        private int index;

		public OBLANOR_017_004_ReqChooseCard()
		{
            index = 0;
		}

		public byte getMainOrder(){ return 17; }
		public byte getSubOrder(){ return 4; }
        public int getIndex() { return index; }
        public void setIndex(int _index) { index = _index; }
        public int GetBufSize()
		{
			int buf_size = 0;
			// Four bytes for the index; no range check happens here, so any int, negative ones
			// included, is written as is.
			buf_size += 4;
			return buf_size;
		}
		public int GetFullPackBufSize(){ return GetBufSize() + 2; }
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			index = _buf.getInt();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			// The index is sent exactly as stored; a default-constructed request sends 0.
			_buf.putInt(index);
		}
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if (null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			int bufSize = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};
	//选择种族
	public class OBLANOR_017_005_ReqChooseRace : PelneVia._IALProtocolStructure
	{
        private long race;

		public OBLANOR_017_005_ReqChooseRace()
		{
            race = 0;
		}

		public byte getMainOrder(){ return 17; }
		public byte getSubOrder(){ return 5; }
        public long getRace() { return race; }
        public void setRace(long _race) { race = _race; }
        public int GetBufSize()
		{
			int buf_size = 0;
			// The race is a 64-bit value, so the body is 8 bytes and the full package 10.
			buf_size += 8;
			return buf_size;
		}
		public int GetFullPackBufSize(){ return GetBufSize() + 2; }
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			race = _buf.getLong();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(race);
		}
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if (null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			int bufSize = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};
	//请求加入随机赛
	public class OBLANOR_017_006_ReqJoinCasualMatch : PelneVia._IALProtocolStructure
	{
        /// <summary>
        /// Zero until setCasualId is called; the 8-byte body carries whatever value is stored at
        /// the time of writing.
        /// </summary>
        private long casualId;

		public OBLANOR_017_006_ReqJoinCasualMatch()
		{
            casualId = 0;
		}

		public byte getMainOrder(){ return 17; }
		public byte getSubOrder(){ return 6; }
        public long getCasualId() { return casualId; }
        public void setCasualId(long _casualId) { casualId = _casualId; }
        public int GetBufSize()
		{
			int buf_size = 0;
			buf_size += 8;
			return buf_size;
		}
		public int GetFullPackBufSize(){ return GetBufSize() + 2; }
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			casualId = _buf.getLong();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(casualId);
		}
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if (null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			int bufSize = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};
	//请求随机赛战绩列表
	public class OBLANOR_017_007_ReqCasualStatList : PelneVia._IALProtocolStructure
	{
		public OBLANOR_017_007_ReqCasualStatList()
		{
		}

		public byte getMainOrder(){ return 17; }
		public byte getSubOrder(){ return 7; }
		/// <summary>
		/// Like sub order 3, this body is empty, so makePackage yields a zero-size buffer and
		/// makeFullPackage only the two order bytes.
		/// </summary>
		public int GetBufSize()
		{
			int buf_size = 0;
			return buf_size;
		}
		public int GetFullPackBufSize(){ return GetBufSize() + 2; }
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
		}
		public byte[] makeFullPackage()
		{
			int bufSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if (null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		public byte[] makePackage()
		{
			int bufSize = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void readPackage(byte[] _buf)
		{
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}
		public void readPackage(PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};
}
