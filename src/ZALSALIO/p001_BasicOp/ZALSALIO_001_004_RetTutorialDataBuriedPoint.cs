/*
 * Builds and parses a packet with no fields under main order 1 and sub order 4. GetBufSize is 0,
 * and PutUnzipBuf and ReadUnzipBuf are empty, so makeFullPackage returns only the two order bytes
 * and makePackage a zero-size buffer.
 */
using PelneVia;

namespace ZALSALIO.p001_BasicOp {
	public class ZALSALIO_001_004_RetTutorialDataBuriedPoint : _IALProtocolStructure {
		public ZALSALIO_001_004_RetTutorialDataBuriedPoint() {
		}

		public byte getMainOrder() {
			return 1;
		}

		public byte getSubOrder() {
			return 4;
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
			// Room for the two order bytes only, as the body adds 0.
			totBufSize = GetBufSize() + 2 ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			allocBuf.put(1);
			allocBuf.put(4);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf) {
			// A null buffer returns before either order byte is written.
			if (_recBuf == null) {
				return;
			}

			_recBuf.put(1);
			_recBuf.put(4);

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
		/// ReadUnzipBuf reads nothing, so the given bytes leave the object unchanged.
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
