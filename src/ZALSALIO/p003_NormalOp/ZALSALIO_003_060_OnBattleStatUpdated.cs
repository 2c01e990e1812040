/*
 * Carries one nested battle stat record as message 3/60, written as a 4-byte length followed by
 * the record's body. ReadUnzipBuf fills the stat object currently held, so a record given through
 * setStat before reading is the one overwritten.
 */
using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_003_060_OnBattleStatUpdated : _IALProtocolStructure
	{
		ZALSALIO_BattleStatInfo stat;
		public ZALSALIO_003_060_OnBattleStatUpdated()
		{
			stat = new ZALSALIO_BattleStatInfo();
		}

		public byte getMainOrder() {
			return (byte)3;
		}

		public byte getSubOrder() {
			return (byte)60;
		}

		public ZALSALIO_BattleStatInfo getStat() {
			return this.stat;
		}

		public void setStat(ZALSALIO_BattleStatInfo _stat) {
			this.stat = _stat;
		}


		public int GetBufSize() {
			// A fixed 20 that includes the 4-byte prefix, so it matches PutUnzipBuf only while the
			// stat's own size is 16.
			int _retValue = 20; 
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 22; 
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			int statLen = _buf.getInt();
			int _posBefore_2 = _buf.getCurPos();
			stat.ReadUnzipBuf(_buf);
			// Moves to the end the prefix declares, whatever the stat's reader consumed.
			_buf.setPosition(_posBefore_2 + statLen);
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putInt(stat.GetBufSize());
			stat.PutUnzipBuf(_buf);
		}

		public byte[] makeFullPackage() {
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			_buf.put((byte)3);
			_buf.put((byte)60);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
			// A null buffer is ignored; otherwise the order pair 3 and 60 and the body are added
			// at its current position.
			if( null == _recBuf ){
				return;
			}
			_recBuf.put((byte)3);
			_recBuf.put((byte)60);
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
