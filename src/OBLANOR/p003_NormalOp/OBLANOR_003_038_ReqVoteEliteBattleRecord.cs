/*
 * Builds and parses the bytes of a request whose body is one long record id, tagged by main order
 * 3 and sub order 38. makeFullPackage puts those two bytes before the body, makePackage writes the
 * body alone, and both fill it through PutUnzipBuf.
 */
namespace OBLANOR.p003_NormalOp {
	public class OBLANOR_003_038_ReqVoteEliteBattleRecord : PelneVia._IALProtocolStructure {
		private long recordId;

		public OBLANOR_003_038_ReqVoteEliteBattleRecord()
		{
			this.recordId = 0;
		}

		public byte getMainOrder()
		{
			return 3;
		}

		public byte getSubOrder()
		{
			return 38;
		}

		public long getRecordId()
		{
			return this.recordId;
		}

		public void setRecordId(long _recordId)
		{
			 this.recordId = _recordId;
		}

		public int GetBufSize()
		{
			// Body length is one 8-byte long; keep it in step with PutUnzipBuf.
			int i = 8;
			return i;
		}

		public int GetFullPackBufSize()
		{
			int i = 10;
			return i;
		}

		public void ReadUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			 this.recordId = _buf.getLong();
		}

		public void PutUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			 _buf.putLong(recordId);
		}

		public byte[] makeFullPackage()
		{
			int i = this.GetBufSize() + 2;
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			localBuf.put(3);
			localBuf.put(38);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			// A null target is ignored without error, and nothing is written.
			if (_recBuf == null) {
				return;
			}
			_recBuf.put(3);
			_recBuf.put(38);
			this.PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage()
		{
			int i = this.GetBufSize();
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void readPackage(byte[] _buf)
		{
			// Reading starts at the body with no order bytes skipped, so pass makePackage output
			// here.
			global::PelneVia.ALProtocolBuf localBuf = new global::PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(localBuf);
		}

		public void readPackage(global::PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
