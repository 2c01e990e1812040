/*
 * Carries a result code and a user id as message 26/2. The payload is twelve bytes, an int
 * followed by a long, in the same order in both PutUnzipBuf and ReadUnzipBuf. makeFullPackage puts
 * the order bytes 26 and 2 in front, while makePackage and readPackage deal with the twelve
 * payload bytes alone.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p026_ChatOp
{
    /// <summary>  26_2_返回玩家聊天举报信息 </summary>
    public class ZALSALIO_026_002_RetChatReport : _IALProtocolStructure
    {
		/// <summary>
		/// Wire order: errCode first, then reportUid.
		/// </summary>
		int errCode;
		long reportUid;
        public ZALSALIO_026_002_RetChatReport()
        {
			errCode = 0;
			reportUid = 0;
        }

        public byte getMainOrder()
        {
            return 26;
        }

        public byte getSubOrder()
        {
            return 2;
        }
        public int getErrCode() {
			return this.errCode;
		}
		
		public void setErrCode(int  _errCode) {
			this.errCode = _errCode;
		}
		public long getReportUid() {
			return this.reportUid;
		}
		
		public void setReportUid(long  _reportUid) {
			this.reportUid = _reportUid;
		}

        public int GetBufSize()
        {
            // int errCode + long reportUid = 4 + 8 = 12.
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
			// Int first, then long; this must mirror PutUnzipBuf.
			errCode = _buf.getInt();
			reportUid = _buf.getLong();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(errCode);
			_buf.putLong(reportUid);
        }

        //得到完整的包
        public byte[] makeFullPackage()
        {
            int bufSize = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            // Kept equal to getMainOrder and getSubOrder by hand, here and in the overload below.
            buf.put((byte)0x1A);        // 26
            buf.put((byte)0x02);        // 2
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
            _recBuf.put((byte)0x02);        // 2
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
            // The array must start at errCode.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
