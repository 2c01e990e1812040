/*
 * Defines two message bodies under main order 16, with sub orders 16 and 17. Each body can write
 * an optional two-byte header of main and sub order followed by its fields, and can read those
 * fields back from a buffer. The first body has no fields, so its full package is only the two
 * order bytes. The second body carries one 64-bit activity id. In each class GetBufSize must equal
 * what PutUnzipBuf writes, because every make method allocates its buffer from that size.
 */
namespace OBLANOR.p016_ActivityOp
{
	//领取分享奖励
	public class OBLANOR_016_016_ReqShareReward : PelneVia._IALProtocolStructure
	{
		public OBLANOR_016_016_ReqShareReward()
		{
		}

		public byte getMainOrder(){ return 16; }
		public byte getSubOrder(){ return 16; }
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
			// The +2 reserves room for the main and sub order bytes written ahead of the body;
			// with this empty body the package holds only those two.
			int bufSize = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			// A null target is ignored without error; otherwise header and body go into the
			// caller's buffer, and no size check is made here.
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
		/// <summary>
		/// Expects the body alone, as makePackage produces it; if the two order bytes were left on
		/// the front they would be read as field data.
		/// </summary>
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
	//读取活动数据
	public class OBLANOR_016_017_ReqReadActivityData : PelneVia._IALProtocolStructure
	{
        private long activityId;

		public OBLANOR_016_017_ReqReadActivityData()
		{
            activityId = 0;
		}

		public byte getMainOrder(){ return 16; }
		public byte getSubOrder(){ return 17; }
        public long getActivityId() { return activityId; }
        public void setActivityId(long _activityId) { activityId = _activityId; }
        public int GetBufSize()
		{
			int buf_size = 0;
			// Eight bytes for the activity id, matching the single putLong in PutUnzipBuf, so the
			// full package comes to 10 bytes.
			buf_size += 8;
			return buf_size;
		}
		public int GetFullPackBufSize(){ return GetBufSize() + 2; }
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			activityId = _buf.getLong();
		}
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(activityId);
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
