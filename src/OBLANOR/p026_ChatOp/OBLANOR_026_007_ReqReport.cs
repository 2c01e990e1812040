/*
 * Holds a target id, a report type and a text, and converts them to and from the packet with main
 * order 26 and sub order 7. PutUnzipBuf writes them as long, int, string and ReadUnzipBuf reads
 * them in that order. Unlike the fixed-size packets, the body size depends on the text, so
 * GetBufSize must be taken after setContent and not cached. makeFullPackage prefixes the two order
 * bytes, and readPackage expects the body alone.
 */
using PelneVia;

namespace OBLANOR.p026_ChatOp {
	public class OBLANOR_026_007_ReqReport : _IALProtocolStructure {
		private long targetUid;
		private int reportType;
		private string content;

		public OBLANOR_026_007_ReqReport() {
			targetUid = 0;
			reportType = 0;
			content = string.Empty;
		}

		public byte getMainOrder() {
			return 26;
		}

		public byte getSubOrder() {
			return 7;
		}

		public long getTargetUid() {
			return targetUid;
		}

		public void setTargetUid(long _targetUid) {
			targetUid = _targetUid;
		}

		public int getReportType() {
			return reportType;
		}

		public void setReportType(int _reportType) {
			reportType = _reportType;
		}

		public string getContent() {
			return content;
		}

		public void setContent(string _content) {
			content = _content;
		}

		public int GetBufSize() {
			// 12 is the fixed part, 8 for the long and 4 for the int; the text's share is added by
			// ALProtocolCommon.GetStringBufSize, so a longer text grows the allocation in
			// makePackage.
			int		bufSize = 12;
			bufSize += ALProtocolCommon.GetStringBufSize(content);

			return bufSize;
		}

		public int GetFullPackBufSize() {
			int		bufSize = 2 + 12;
			bufSize += ALProtocolCommon.GetStringBufSize(content);

			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			targetUid = _buf.getLong();
			reportType = _buf.getInt();
			content = _buf.getString();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putLong(targetUid);
			_buf.putInt(reportType);
			_buf.putString(content);
		}

		public byte[] makeFullPackage() {
			int		totBufSize = 0;
			// GetBufSize plus the two order bytes gives the same total as GetFullPackBufSize; the
			// values 26 and 7 written below repeat getMainOrder and getSubOrder.
			totBufSize = GetBufSize() + 2 ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			allocBuf.put(26);
			allocBuf.put(7);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf) {
			// A null buffer makes this return without writing anything.
			if (_recBuf == null) {
				return;
			}

			_recBuf.put(26);
			_recBuf.put(7);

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
