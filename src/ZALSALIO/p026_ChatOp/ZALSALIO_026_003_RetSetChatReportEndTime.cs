/*
 * Carries a user id and an int time value as message 26/3. The payload is twelve bytes, the long
 * first and the int second, and PutUnzipBuf and ReadUnzipBuf use the same order. makeFullPackage
 * adds the order bytes 26 and 3 in front; makePackage and readPackage handle the bare payload.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p026_ChatOp
{
    /// <summary>  26_3_返回设置玩家聊天限制时间 </summary>
    public class ZALSALIO_026_003_RetSetChatReportEndTime : _IALProtocolStructure
    {
		/// <summary>
		/// Wire order: the long comes first here, unlike the chat-report reply, where the int
		/// leads.
		/// </summary>
		long reportUid;
		int reportEndTime;
        public ZALSALIO_026_003_RetSetChatReportEndTime()
        {
			reportUid = 0;
			reportEndTime = 0;
        }

        public byte getMainOrder()
        {
            return 26;
        }

        public byte getSubOrder()
        {
            return 3;
        }
        public long getReportUid() {
			return this.reportUid;
		}
		
		public void setReportUid(long  _reportUid) {
			this.reportUid = _reportUid;
		}
		public int getReportEndTime() {
			return this.reportEndTime;
		}
		
		public void setReportEndTime(int  _reportEndTime) {
			this.reportEndTime = _reportEndTime;
		}

        public int GetBufSize()
        {
            // long reportUid + int reportEndTime = 8 + 4 = 12.
            int retSize = 12;

            return retSize;
        }

        public int GetFullPackBufSize()
        {
            // 12 payload bytes plus 2 order bytes.
            int retSize = 14;

            return retSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			// Long first, then int, matching PutUnzipBuf.
			reportUid = _buf.getLong();
			reportEndTime = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putLong(reportUid);
			_buf.putInt(reportEndTime);
        }

        //得到完整的包
        public byte[] makeFullPackage()
        {
            int bufSize = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            // Must match getMainOrder and getSubOrder; the literals are repeated in the overload
            // below.
            buf.put((byte)0x1A);        // 26
            buf.put((byte)0x03);        // 3
            PutUnzipBuf(buf);

            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer means nothing is written.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)0x1A);        // 26
            _recBuf.put((byte)0x03);        // 3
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
            // The array must begin with reportUid.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
