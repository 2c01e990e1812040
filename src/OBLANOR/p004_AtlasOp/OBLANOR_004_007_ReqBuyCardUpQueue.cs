/*
 * Builds and parses a request with no body fields, identified only by main order 4 and sub order
 * 7. Its full package is those two bytes, and its bare package is empty since PutUnzipBuf writes
 * nothing.
 */
namespace OBLANOR.p004_AtlasOp {
	public class OBLANOR_004_007_ReqBuyCardUpQueue : PelneVia._IALProtocolStructure {

		public OBLANOR_004_007_ReqBuyCardUpQueue()
		{
		}

		public byte getMainOrder()
		{
			return 4;
		}

		public byte getSubOrder()
		{
			return 7;
		}

		public int GetBufSize()
		{
			int i = 0;
			return i;
		}

		public int GetFullPackBufSize()
		{
			// This is zero body bytes plus the two order bytes.
			int i = 2;
			return i;
		}

		public void ReadUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
		}

		public void PutUnzipBuf(global::PelneVia.ALProtocolBuf _buf)
		{
		}

		public byte[] makeFullPackage()
		{
			int i = this.GetBufSize() + 2;
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			localBuf.put(4);
			localBuf.put(7);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			// For a null target, nothing is written.
			if (_recBuf == null) {
				return;
			}
			_recBuf.put(4);
			_recBuf.put(7);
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
			// The byte array is wrapped but nothing is read from it, since the body is empty.
			global::PelneVia.ALProtocolBuf localBuf = new global::PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(localBuf);
		}

		public void readPackage(global::PelneVia.ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
