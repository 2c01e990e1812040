/*
 * Carries the result of switching chat sessions as message 26/6: a result code, the old and new
 * session indexes, and the new session id. The payload is twenty bytes, three ints followed by one
 * long, and PutUnzipBuf and ReadUnzipBuf use that order. makeFullPackage writes the order bytes 26
 * and 6 first, while makePackage and readPackage handle the payload alone.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p026_ChatOp
{
    /// <summary>  26_6_切换聊天会话返回 </summary>
    public class ZALSALIO_026_006_RetChgSession : _IALProtocolStructure
    {
		/// <summary>
		/// Wire order: three ints, then the long newSessionId.
		/// </summary>
		int errCode;
		int oldSessionIdx;
		int newSessionIdx;
		long newSessionId;
        public ZALSALIO_026_006_RetChgSession()
        {
			errCode = 0;
			oldSessionIdx = 0;
			newSessionIdx = 0;
			newSessionId = 0;
        }

        public byte getMainOrder()
        {
            return 26;
        }

        public byte getSubOrder()
        {
            return 6;
        }
        public int getErrCode() {
			return this.errCode;
		}
		
		public void setErrCode(int  _errCode) {
			this.errCode = _errCode;
		}
		public int getOldSessionIdx() {
			return this.oldSessionIdx;
		}
		
		public void setOldSessionIdx(int  _oldSessionIdx) {
			this.oldSessionIdx = _oldSessionIdx;
		}
		public int getNewSessionIdx() {
			return this.newSessionIdx;
		}
		
		public void setNewSessionIdx(int  _newSessionIdx) {
			this.newSessionIdx = _newSessionIdx;
		}
		public long getNewSessionId() {
			return this.newSessionId;
		}
		
		public void setNewSessionId(long  _newSessionId) {
			this.newSessionId = _newSessionId;
		}

        public int GetBufSize()
        {
            // 3 ints × 4 + 1 long × 8 = 12 + 8 = 20.
            int retSize = 20;

            return retSize;
        }

        public int GetFullPackBufSize()
        {
            // 20 payload bytes plus 2 order bytes.
            int retSize = 22;

            return retSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			// Must read in PutUnzipBuf's order; both indexes are ints, so swapping them on one
			// side would not change any size, and their values would simply be exchanged.
			errCode = _buf.getInt();
			oldSessionIdx = _buf.getInt();
			newSessionIdx = _buf.getInt();
			newSessionId = _buf.getLong();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			// The same order as ReadUnzipBuf.
			_buf.putInt(errCode);
			_buf.putInt(oldSessionIdx);
			_buf.putInt(newSessionIdx);
			_buf.putLong(newSessionId);
        }

        //得到完整的包
        public byte[] makeFullPackage()
        {
            // Two extra bytes for the order pair 26 and 6.
            int bufSize = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            // Must match getMainOrder and getSubOrder; the literals are repeated in the overload
            // below.
            buf.put((byte)0x1A);        // 26
            buf.put((byte)0x06);        // 6
            PutUnzipBuf(buf);

            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer returns without writing.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)0x1A);        // 26
            _recBuf.put((byte)0x06);        // 6
            PutUnzipBuf(_recBuf);
        }
        public byte[] makePackage()
        {
            int bufSize = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void readPackage(byte[] _buf)
        {
            // The array must begin with errCode.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
