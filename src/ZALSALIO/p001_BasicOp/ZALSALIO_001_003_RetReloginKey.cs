/*
 * Holds one string and converts it to and from the packet with main order 1 and sub order 3. The
 * body is that string alone, so its size comes entirely from ALProtocolCommon.GetStringBufSize and
 * changes with each setReloginKey. WCGGC2LS_001_003_CancelQueue uses the same 1/3 pair with no
 * body, so the two bytes alone do not say which one arrived.
 */
using PelneVia;

namespace ZALSALIO.p001_BasicOp {
	public class ZALSALIO_001_003_RetReloginKey : _IALProtocolStructure {
		private string reloginKey;

		public ZALSALIO_001_003_RetReloginKey() {
			reloginKey = string.Empty;
		}

		public byte getMainOrder() {
			return 1;
		}

		public byte getSubOrder() {
			return 3;
		}

		public string getReloginKey() {
			return reloginKey;
		}

		public void setReloginKey(string _reloginKey) {
			reloginKey = _reloginKey;
		}

		public int GetBufSize() {
			// The fixed part is 0 because the single field is a string, sized separately.
			int		bufSize = 0;
			bufSize += ALProtocolCommon.GetStringBufSize(reloginKey);

			return bufSize;
		}

		public int GetFullPackBufSize() {
			int		bufSize = 2 + 0;
			bufSize += ALProtocolCommon.GetStringBufSize(reloginKey);

			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			reloginKey = _buf.getString();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putString(reloginKey);
		}

		public byte[] makeFullPackage() {
			int		totBufSize = 0;
			// String size plus the two order bytes, the same total GetFullPackBufSize returns.
			totBufSize = GetBufSize() + 2 ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			allocBuf.put(1);
			allocBuf.put(3);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf) {
			// A null buffer makes this return with nothing written.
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

		public void readPackage(byte[] _buf) {
			ALProtocolBuf recBuf = new ALProtocolBuf(_buf);

			ReadUnzipBuf(recBuf);
		}

		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
