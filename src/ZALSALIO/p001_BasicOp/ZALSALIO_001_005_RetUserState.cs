/*
 * Holds two int states, each paired with a long time, and converts them to and from the packet
 * with main order 1 and sub order 5. The wire order interleaves them as int, long, int, long, in
 * both PutUnzipBuf and ReadUnzipBuf. WCGGC2LS_001_005_ReqQueueHeadIdx uses the same 1/5 pair with
 * no body, so the order bytes alone do not identify this packet. readPackage expects the body
 * only.
 */
using PelneVia;

namespace ZALSALIO.p001_BasicOp {
	public class ZALSALIO_001_005_RetUserState : _IALProtocolStructure {
		private int actionState;
		private long actionStateTime;
		private int teamState;
		private long teamStateTime;

		public ZALSALIO_001_005_RetUserState() {
			actionState = 0;
			actionStateTime = 0;
			teamState = 0;
			teamStateTime = 0;
		}

		public byte getMainOrder() {
			return 1;
		}

		public byte getSubOrder() {
			return 5;
		}

		public int getActionState() {
			return actionState;
		}

		public void setActionState(int _actionState) {
			actionState = _actionState;
		}

		public long getActionStateTime() {
			return actionStateTime;
		}

		public void setActionStateTime(long _actionStateTime) {
			actionStateTime = _actionStateTime;
		}

		public int getTeamState() {
			return teamState;
		}

		public void setTeamState(int _teamState) {
			teamState = _teamState;
		}

		public long getTeamStateTime() {
			return teamStateTime;
		}

		public void setTeamStateTime(long _teamStateTime) {
			teamStateTime = _teamStateTime;
		}

		public int GetBufSize() {
			// 24 is 4 + 8 + 4 + 8 for actionState, actionStateTime, teamState and teamStateTime;
			// the size is fixed because there are no strings.
			int		bufSize = 24;

			return bufSize;
		}

		public int GetFullPackBufSize() {
			int		bufSize = 2 + 24;

			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			// Each state is read just before its time, as PutUnzipBuf writes them; reading both
			// ints first would shift every field.
			actionState = _buf.getInt();
			actionStateTime = _buf.getLong();
			teamState = _buf.getInt();
			teamStateTime = _buf.getLong();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putInt(actionState);
			_buf.putLong(actionStateTime);
			_buf.putInt(teamState);
			_buf.putLong(teamStateTime);
		}

		public byte[] makeFullPackage() {
			int		totBufSize = 0;
			// 24 plus the two order bytes gives 26, the same as GetFullPackBufSize.
			totBufSize = GetBufSize() + 2 ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			allocBuf.put(1);
			allocBuf.put(5);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf) {
			// A null buffer makes this return without writing anything.
			if (_recBuf == null) {
				return;
			}

			_recBuf.put(1);
			_recBuf.put(5);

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
