/*
 * Carries one nested season rank record as message 3/59, written as a 4-byte length followed by
 * the record's own body. Reading fills the rank object the instance already holds, which is either
 * the one made in the constructor or the last one passed to setRank.
 */
using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_003_059_OnSeasonRankUpdated : _IALProtocolStructure
	{
		ZALSALIO_SeasonRankInfo rank;
		public ZALSALIO_003_059_OnSeasonRankUpdated()
		{
			rank = new ZALSALIO_SeasonRankInfo();
		}

		public byte getMainOrder() {
			return (byte)3;
		}

		public byte getSubOrder() {
			return (byte)59;
		}

		public ZALSALIO_SeasonRankInfo getRank() {
			return this.rank;
		}

		public void setRank(ZALSALIO_SeasonRankInfo _rank) {
			this.rank = _rank;
		}


		public int GetBufSize() {
			// A fixed 24 that includes the 4-byte prefix, so it equals what PutUnzipBuf writes
			// only while the rank's own size is 20.
			int _retValue = 24; 
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 26; 
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			int rankLen = _buf.getInt();
			int _posBefore_2 = _buf.getCurPos();
			rank.ReadUnzipBuf(_buf);
			// Moves to the end the length prefix declares, so the cursor ends there whatever the
			// record's reader consumed.
			_buf.setPosition(_posBefore_2 + rankLen);
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putInt(rank.GetBufSize());
			rank.PutUnzipBuf(_buf);
		}

		public byte[] makeFullPackage() {
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			_buf.put((byte)3);
			_buf.put((byte)59);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
			if( null == _recBuf ){
				return;
			}
			_recBuf.put((byte)3);
			_recBuf.put((byte)59);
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
