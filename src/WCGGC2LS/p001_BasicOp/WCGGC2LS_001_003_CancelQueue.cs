/*
 * Builds and parses an empty-bodied packet. GetBufSize is 0, and PutUnzipBuf and ReadUnzipBuf do
 * nothing, so makeFullPackage yields only the order bytes 1 and 3 and makePackage a zero-size
 * buffer.
 */
using PelneVia;

namespace WCGGC2LS.p001_BasicOp {
	/// <summary>
	/// Request with no body, sent as order bytes 1 and 3 only. ZALSALIO_001_003_RetReloginKey also
	/// uses 1/3, so the pair alone does not tell them apart.
	/// </summary>
	public class WCGGC2LS_001_003_CancelQueue : _IALProtocolStructure {
		public WCGGC2LS_001_003_CancelQueue() {
		}

		public byte getMainOrder() {
			return 1;
		}

		public byte getSubOrder() {
			return 3;
		}

		public int GetBufSize() {
			int		bufSize = 0;

			return bufSize;
		}

		public int GetFullPackBufSize() {
			int		bufSize = 2 + 0;

			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
		}

		public byte[] makeFullPackage() {
			int		totBufSize = 0;
			// The total is just the two order bytes, since the body adds 0.
			totBufSize = GetBufSize() + 2 ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			allocBuf.put(1);
			allocBuf.put(3);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf) {
			// With a null buffer this returns at once and writes neither order byte.
			if (_recBuf == null) {
				return;
			}

			_recBuf.put(1);
			_recBuf.put(3);

			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage() {
			int		totBufSize = 0;
			totBufSize = GetBufSize() ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		/// <summary>
		/// Because ReadUnzipBuf is empty, the bytes passed in are never read into fields; the call
		/// has no effect on the object.
		/// </summary>
		public void readPackage(byte[] _buf) {
			ALProtocolBuf recBuf = new ALProtocolBuf(_buf);

			ReadUnzipBuf(recBuf);
		}

		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
