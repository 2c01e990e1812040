/*
 * Carries an int index and a 64-bit value as message 3/56, with a fixed 12-byte body: the int,
 * then the long. makeFullPackage puts the two order bytes in front, so a full package is 14 bytes.
 */
using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_003_056_OnPlayerParamUpdated : _IALProtocolStructure
	{
		int index;
		long paramValue;
		public ZALSALIO_003_056_OnPlayerParamUpdated()
		{
			index = 0;
			paramValue = 0;
		}

		public byte getMainOrder() {
			return (byte)3;
		}

		public byte getSubOrder() {
			return (byte)56;
		}

		public int getIndex() {
			return this.index;
		}

		public void setIndex(int _index) {
			this.index = _index;
		}

		public long getParamValue() {
			return this.paramValue;
		}

		public void setParamValue(long _paramValue) {
			this.paramValue = _paramValue;
		}


		public int GetBufSize() {
			// 4 bytes for the index plus 8 for the value.
			int _retValue = 12; 
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 14; 
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			// Reads the int before the long, the same order PutUnzipBuf writes them; swapping
			// either side misreads both fields.
			index = _buf.getInt();
			paramValue = _buf.getLong();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putInt(index);
			_buf.putLong(paramValue);
		}

		public byte[] makeFullPackage() {
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			_buf.put((byte)3);
			_buf.put((byte)56);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
			// A null buffer is ignored; otherwise 14 bytes are added at its current position.
			if( null == _recBuf ){
				return;
			}
			_recBuf.put((byte)3);
			_recBuf.put((byte)56);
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
			// Expects the bare 12-byte body without the order bytes.
			ReadUnzipBuf(_tempBuf);
		}

		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
