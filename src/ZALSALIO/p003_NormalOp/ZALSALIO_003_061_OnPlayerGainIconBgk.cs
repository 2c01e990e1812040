/*
 * Carries one nested icon background record as message 3/61, written as a 4-byte length followed
 * by the record's body. ReadUnzipBuf fills the held record in place, and setIconBgk changes which
 * record is written and read.
 */
using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_003_061_OnPlayerGainIconBgk : _IALProtocolStructure
	{
		Common_IconBgk iconBgk;
		public ZALSALIO_003_061_OnPlayerGainIconBgk()
		{
			iconBgk = new Common_IconBgk();
		}

		public byte getMainOrder() {
			return (byte)3;
		}

		public byte getSubOrder() {
			return (byte)61;
		}

		public Common_IconBgk getIconBgk() {
			return this.iconBgk;
		}

		public void setIconBgk(Common_IconBgk _iconBgk) {
			this.iconBgk = _iconBgk;
		}


		public int GetBufSize() {
			// A fixed 16 that includes the 4-byte prefix, so it matches PutUnzipBuf only while the
			// record's own size is 12.
			int _retValue = 16; 
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 18; 
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			int iconBgkLen = _buf.getInt();
			int _posBefore_2 = _buf.getCurPos();
			iconBgk.ReadUnzipBuf(_buf);
			// Seeks by the prefix so the cursor ends at the record's declared end.
			_buf.setPosition(_posBefore_2 + iconBgkLen);
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putInt(iconBgk.GetBufSize());
			iconBgk.PutUnzipBuf(_buf);
		}

		public byte[] makeFullPackage() {
			// Two extra bytes hold the order pair 3 and 61 ahead of the body.
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			_buf.put((byte)3);
			_buf.put((byte)61);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
			if( null == _recBuf ){
				return;
			}
			_recBuf.put((byte)3);
			_recBuf.put((byte)61);
			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage() {
			int _packNoBufSize = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);

			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void readPackage(byte[] _buf) {
			ALProtocolBuf _tempBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_tempBuf);
		}

		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
