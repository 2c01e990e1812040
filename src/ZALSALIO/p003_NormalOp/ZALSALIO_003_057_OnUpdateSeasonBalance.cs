/*
 * Carries one flag as message 3/57, encoded as a single byte, so the body is 1 byte and a full
 * package with its two order bytes is 3.
 */
using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_003_057_OnUpdateSeasonBalance : _IALProtocolStructure
	{
		bool hasGotSeasonReward;
		public ZALSALIO_003_057_OnUpdateSeasonBalance()
		{
			hasGotSeasonReward = false;
		}

		public byte getMainOrder() {
			return (byte)3;
		}

		public byte getSubOrder() {
			return (byte)57;
		}

		public bool getHasGotSeasonReward() {
			return this.hasGotSeasonReward;
		}

		public void setHasGotSeasonReward(bool _hasGotSeasonReward) {
			this.hasGotSeasonReward = _hasGotSeasonReward;
		}


		public int GetBufSize() {
			int _retValue = 1; 
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 3; 
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			// Any nonzero byte reads as true, so a sender using values other than 1 still sets the
			// flag.
			hasGotSeasonReward = (_buf.get() != 0);
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			// Always writes 1 or 0.
			_buf.put((byte)( hasGotSeasonReward ? 1 : 0 ));
		}

		public byte[] makeFullPackage() {
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			_buf.put((byte)3);
			_buf.put((byte)57);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
			// A null buffer is ignored; otherwise the order bytes 3 and 57 and the flag byte go at
			// its current position.
			if( null == _recBuf ){
				return;
			}
			_recBuf.put((byte)3);
			_recBuf.put((byte)57);
			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage() {
			int _packNoBufSize = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);

			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void readPackage(byte[] _buf) {
			// Expects only the flag byte, without the order pair.
			ALProtocolBuf _tempBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_tempBuf);
		}

		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
