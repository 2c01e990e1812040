/*
 * Holds an old and a new session index and converts them to and from the packet with main order 26
 * and sub order 6. PutUnzipBuf writes both ints and ReadUnzipBuf reads them back in the same
 * order, so the two methods must change together. makePackage gives only the body, and
 * makeFullPackage puts the two order bytes in front of it. readPackage starts parsing at the first
 * field, so any order bytes must already be consumed.
 */
using PelneVia;

namespace OBLANOR.p026_ChatOp {
	public class OBLANOR_026_006_ReqChgSession : _IALProtocolStructure {
		private int oldSessionIdx;
		private int newSessionIdx;

		public OBLANOR_026_006_ReqChgSession() {
			oldSessionIdx = 0;
			newSessionIdx = 0;
		}

		public byte getMainOrder() {
			return 26;
		}

		public byte getSubOrder() {
			return 6;
		}

		public int getOldSessionIdx() {
			return oldSessionIdx;
		}

		public void setOldSessionIdx(int _oldSessionIdx) {
			oldSessionIdx = _oldSessionIdx;
		}

		public int getNewSessionIdx() {
			return newSessionIdx;
		}

		public void setNewSessionIdx(int _newSessionIdx) {
			newSessionIdx = _newSessionIdx;
		}

		public int GetBufSize() {
			// Fixed body size of the two int fields, which sets the buffer makePackage allocates;
			// raise it whenever PutUnzipBuf writes another field.
			int		bufSize = 8;

			return bufSize;
		}

		public int GetFullPackBufSize() {
			int		bufSize = 2 + 8;

			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			oldSessionIdx = _buf.getInt();
			newSessionIdx = _buf.getInt();
		}

		public void PutUnzipBuf(ALProtocolBuf _buf) {
			_buf.putInt(oldSessionIdx);
			_buf.putInt(newSessionIdx);
		}

		public byte[] makeFullPackage() {
			int		totBufSize = 0;
			// The extra 2 is the pair of order bytes below, so this total equals
			// GetFullPackBufSize; those bytes repeat getMainOrder and getSubOrder and must stay
			// equal to them.
			totBufSize = GetBufSize() + 2 ;
			ALProtocolBuf		allocBuf = ALProtocolBuf.allocate(totBufSize);

			allocBuf.put(26);
			allocBuf.put(6);

			PutUnzipBuf(allocBuf);

			return allocBuf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf) {
			// A null buffer returns silently with nothing written, so the caller gets no sign that
			// nothing was sent.
			if (_recBuf == null) {
				return;
			}

			_recBuf.put(26);
			_recBuf.put(6);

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
