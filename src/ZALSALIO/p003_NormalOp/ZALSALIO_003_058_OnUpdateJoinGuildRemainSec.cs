/*
 * Carries one int count of seconds as message 3/58, with a 4-byte body and a 6-byte full package
 * that adds the two order bytes. The value is copied as is, so a zero or negative count passes
 * through unchanged.
 */
using PelneVia;
using GCGame;
using Common;

namespace ZALSALIO.p003_NormalOp
{
	public class ZALSALIO_003_058_OnUpdateJoinGuildRemainSec : _IALProtocolStructure
	{
		int nextJoinGuildRemainSec;
		public ZALSALIO_003_058_OnUpdateJoinGuildRemainSec()
		{
			nextJoinGuildRemainSec = 0;
		}

		public byte getMainOrder() {
			return (byte)3;
		}

		public byte getSubOrder() {
			return (byte)58;
		}

		public int getNextJoinGuildRemainSec() {
			return this.nextJoinGuildRemainSec;
		}

		public void setNextJoinGuildRemainSec(int _nextJoinGuildRemainSec) {
			this.nextJoinGuildRemainSec = _nextJoinGuildRemainSec;
		}


		public int GetBufSize() {
			int _retValue = 4; 
			return _retValue;
		}

		public int GetFullPackBufSize() {
			int _retValue = 6; 
			return _retValue;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			nextJoinGuildRemainSec = _buf.getInt();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putInt(nextJoinGuildRemainSec);
		}

		public byte[] makeFullPackage() {
			// Allocates 6 bytes: the order pair 3 and 58, then the int.
			int _packNoBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);
			_buf.put((byte)3);
			_buf.put((byte)58);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void makeFullPackage( ALProtocolBuf _recBuf ) {
			// A null buffer is ignored rather than raising an error.
			if( null == _recBuf ){
				return;
			}
			_recBuf.put((byte)3);
			_recBuf.put((byte)58);
			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage() {
			int _packNoBufSize = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_packNoBufSize);

			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		public void readPackage(byte[] _buf) {
			// Expects the bare 4-byte body, as makePackage produces.
			ALProtocolBuf _tempBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_tempBuf);
		}

		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
