/*
 * Serializes a request holding a single long card id under main order 4 and sub order 6, and reads
 * the same body back. Every make and read method funnels through PutUnzipBuf and ReadUnzipBuf, so
 * the body layout lives only there.
 */
namespace OBLANOR.p004_AtlasOp {
	public class OBLANOR_004_006_ReqUpgradeCardLevel : PelneVia._IALProtocolStructure {
		private long cardId;

		public OBLANOR_004_006_ReqUpgradeCardLevel()
		{
			this.cardId = 0;
		}

		public byte getMainOrder()
		{
			return 4;
		}

		public byte getSubOrder()
		{
			return 6;
		}

		public long getCardId()
		{
			return this.cardId;
		}

		public void setCardId(long _cardId)
		{
			this.cardId = _cardId;
		}

		public int GetBufSize()
		{
			// This is the size of the lone long field, and it must change together with
			// PutUnzipBuf and GetFullPackBufSize.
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
			this.cardId = _buf.getLong();
		}

		public void PutUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
			_buf.putLong(this.cardId);
		}

		public byte[] makeFullPackage()
		{
			// Adds 2 for the main and sub order bytes written before the body, giving 10.
			int i = this.GetBufSize() + 2;
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			localBuf.put(4);
			localBuf.put(6);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			// Silently skips a null destination.
			if (_recBuf == null) {
				return;
			}
			_recBuf.put(4);
			_recBuf.put(6);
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
			global::PelneVia.ALProtocolBuf localBuf = new global::PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(localBuf);
		}

		public void readPackage(global::PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
