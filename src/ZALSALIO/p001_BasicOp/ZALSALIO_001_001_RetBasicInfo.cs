/*
 * Holds two strings, a long and an int, and converts them to and from the packet with main order 1
 * and sub order 1. PutUnzipBuf writes cname, version, timeTag, timezone in that order and
 * ReadUnzipBuf reads them the same way, so the two must change together.
 * WCGGC2LS_001_001_ReqBasicInfo uses the same 1/1 pair with no body, so a receiver must tell them
 * apart by something other than those two bytes. readPackage expects the body without order bytes.
 */
using PelneVia;

namespace ZALSALIO.p001_BasicOp {
	public class ZALSALIO_001_001_RetBasicInfo : _IALProtocolStructure {
		private string cname;
		private string version;
		private long timeTag;
		private int timezone;

		public ZALSALIO_001_001_RetBasicInfo() {
			cname = string.Empty;
			version = string.Empty;
			timeTag = 0;
			timezone = 0;
		}

		public byte getMainOrder() {
			return 1;
		}

		public byte getSubOrder() {
			return 1;
		}

		public string getCname() {
			return cname;
		}

		public void setCname(string _cname) {
			cname = _cname;
		}

		public string getVersion() {
			return version;
		}

		public void setVersion(string _version) {
			version = _version;
		}

		public long getTimeTag() {
			return timeTag;
		}

		public void setTimeTag(long _timeTag) {
			timeTag = _timeTag;
		}

		public int getTimezone() {
			return timezone;
		}

		public void setTimezone(int _timezone) {
			timezone = _timezone;
		}

		public int GetBufSize() {
			// 12 is the fixed part, 8 for timeTag and 4 for timezone; each string adds its own
			// GetStringBufSize, so the total must be recomputed after setCname or setVersion.
			int		bufSize = 12;
			bufSize += ALProtocolCommon.GetStringBufSize(cname);
			bufSize += ALProtocolCommon.GetStringBufSize(version);

			return bufSize;
		}

		public int GetFullPackBufSize() {
			int		bufSize = 2 + 12;
			bufSize += ALProtocolCommon.GetStringBufSize(cname);
			bufSize += ALProtocolCommon.GetStringBufSize(version);

			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			// The strings come first because PutUnzipBuf writes them first; reading the long
			// before them would misplace every later field.
			cname = _buf.getString();
			version = _buf.getString();
			timeTag = _buf.getLong();
			timezone = _buf.getInt();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putString(cname);
			_buf.putString(version);
			_buf.putLong(timeTag);
			_buf.putInt(timezone);
		}

		public byte[] makeFullPackage() {
			int		totBufSize = 0;
			// Body size plus the two order bytes matches GetFullPackBufSize.
			totBufSize = GetBufSize() + 2 ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			allocBuf.put(1);
			allocBuf.put(1);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf) {
			// A null buffer makes this return without writing.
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
