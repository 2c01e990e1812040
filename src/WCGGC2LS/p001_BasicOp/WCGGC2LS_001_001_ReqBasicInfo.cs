using PelneVia;

namespace WCGGC2LS.p001_BasicOp {
	/// <summary>
	/// Request with no body, so a full package is just the two order bytes 1 and 1.
	/// ZALSALIO_001_001_RetBasicInfo also uses 1/1, so the pair alone does not tell them apart.
	/// </summary>
	public class WCGGC2LS_001_001_ReqBasicInfo : _IALProtocolStructure {
		public WCGGC2LS_001_001_ReqBasicInfo() {
		}

		public byte getMainOrder() {
			return 1;
		}

		public byte getSubOrder() {
			return 1;
		}

		public int GetBufSize() {
			int		bufSize = 0;

			return bufSize;
		}

		public int GetFullPackBufSize() {
			int		bufSize = 2 + 0;

			return bufSize;
		}

		/// <summary>
		/// Both body methods are empty because there are no fields.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf) {
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
		}

		public byte[] makeFullPackage() {
			int		totBufSize = 0;
			totBufSize = GetBufSize() + 2 ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			allocBuf.put(1);
			allocBuf.put(1);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf) {
			if (_recBuf == null) {
				return;
			}

			_recBuf.put(1);
			_recBuf.put(1);

			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage() {
			int		totBufSize = 0;
			totBufSize = GetBufSize() ;
			// GetBufSize is 0 here, so this allocates an empty buffer.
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
