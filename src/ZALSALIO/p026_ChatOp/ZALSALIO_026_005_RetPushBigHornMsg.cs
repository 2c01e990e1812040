/*
 * Carries a single int result code as message 26/5. It has the same layout as message 26/4, and
 * only the sub order byte tells the two apart. PutUnzipBuf and ReadUnzipBuf move the four bytes,
 * and makeFullPackage puts the order bytes 26 and 5 before them.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p026_ChatOp
{
    /// <summary>  26_5_发送请求记录入库返回 </summary>
    public class ZALSALIO_026_005_RetPushBigHornMsg : _IALProtocolStructure
    {
		/// <summary>
		/// Stays 0 until it is set or read from a buffer.
		/// </summary>
		int errCode;
        public ZALSALIO_026_005_RetPushBigHornMsg()
        {
			errCode = 0;
        }

        public byte getMainOrder()
        {
            return 26;
        }

        public byte getSubOrder()
        {
            return 5;
        }
        public int getErrCode() {
			return this.errCode;
		}
		
		public void setErrCode(int  _errCode) {
			this.errCode = _errCode;
		}

        public int GetBufSize()
        {
            // One int: 4 bytes.
            int retSize = 4;

            return retSize;
        }

        public int GetFullPackBufSize()
        {
            // 4 payload bytes plus 2 order bytes.
            int retSize = 6;

            return retSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			errCode = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(errCode);
        }

        //得到完整的包
        public byte[] makeFullPackage()
        {
            int bufSize = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            buf.put((byte)0x1A);        // 26
            // This byte is the only difference on the wire from message 26/4, so it must match
            // getSubOrder.
            buf.put((byte)0x05);        // 5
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
            _recBuf.put((byte)0x05);        // 5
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
            // The array must start with the code, without the order bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
