/*
 * Builds and parses a request that carries no body fields, only its identity as main order 4, sub
 * order 1. Because PutUnzipBuf and ReadUnzipBuf are empty, the full package is just those two
 * bytes and the bare package is empty.
 */
namespace OBLANOR.p004_AtlasOp {
	/**
	 * 请求卡牌列表信息
	 */
	public class OBLANOR_004_001_ReqCardList : PelneVia._IALProtocolStructure {

		public OBLANOR_004_001_ReqCardList()
		{
		}

		public byte getMainOrder()
		{
			return 4;
		}

		public byte getSubOrder()
		{
			return 1;
		}

		public int GetBufSize()
		{
			// There are no fields, so the body is zero bytes and GetFullPackBufSize is 0 + 2.
			int i = 0;
			return i;
		}

		public int GetFullPackBufSize()
		{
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
			localBuf.put(1);
			PutUnzipBuf(localBuf);
			return localBuf.getBuf();
		}

		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			if (_recBuf == null) {
				return;
			}
			_recBuf.put(4);
			_recBuf.put(1);
			this.PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage()
		{
			int i = this.GetBufSize();
			global::PelneVia.ALProtocolBuf localBuf = global::PelneVia.ALProtocolBuf.allocate(i);
			PutUnzipBuf(localBuf);
			// Allocates a buffer of size 0, since there is nothing to write.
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
