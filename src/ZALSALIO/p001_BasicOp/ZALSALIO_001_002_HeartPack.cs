/*
 * Holds a client and a server time tag, both long, and converts them to and from the packet with
 * main order 1 and sub order 2. PutUnzipBuf writes the client tag before the server tag and
 * ReadUnzipBuf reads them in that order. WCGGC2LS_001_002_EnterGame uses the same 1/2 pair with no
 * body, so those two bytes alone do not identify this packet.
 */
using PelneVia;

namespace ZALSALIO.p001_BasicOp {
	public class ZALSALIO_001_002_HeartPack : _IALProtocolStructure {
		private long clientTimeTag;
		private long serverTimeTag;

		public ZALSALIO_001_002_HeartPack() {
			clientTimeTag = 0;
			serverTimeTag = 0;
		}

		public byte getMainOrder() {
			return 1;
		}

		public byte getSubOrder() {
			return 2;
		}

		public long getClientTimeTag() {
			return clientTimeTag;
		}

		public void setClientTimeTag(long _clientTimeTag) {
			clientTimeTag = _clientTimeTag;
		}

		public long getServerTimeTag() {
			return serverTimeTag;
		}

		public void setServerTimeTag(long _serverTimeTag) {
			serverTimeTag = _serverTimeTag;
		}

		public int GetBufSize() {
			// 16 is two 8-byte longs; the size is fixed because there are no strings.
			int		bufSize = 16;

			return bufSize;
		}

		public int GetFullPackBufSize() {
			int		bufSize = 2 + 16;

			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			// Read order must match PutUnzipBuf, client tag first; swapping them would exchange
			// the two values without any error.
			clientTimeTag = _buf.getLong();
			serverTimeTag = _buf.getLong();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putLong(clientTimeTag);
			_buf.putLong(serverTimeTag);
		}

		public byte[] makeFullPackage() {
			int		totBufSize = 0;
			totBufSize = GetBufSize() + 2 ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			allocBuf.put(1);
			allocBuf.put(2);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf) {
			// A null buffer returns with nothing written.
			if (_recBuf == null) {
				return;
			}

			_recBuf.put(1);
			_recBuf.put(2);

			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage() {
			int		totBufSize = 0;
			totBufSize = GetBufSize() ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void readPackage(byte[] _buf) {
			ALProtocolBuf recBuf = new ALProtocolBuf(_buf);

			ReadUnzipBuf(recBuf);
		}

		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
