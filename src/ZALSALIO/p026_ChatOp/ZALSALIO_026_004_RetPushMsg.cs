/*
 * Carries a single int result code as message 26/4. PutUnzipBuf and ReadUnzipBuf move just those
 * four bytes. makeFullPackage puts the order bytes 26 and 4 in front of them, while makePackage
 * and readPackage handle the payload alone.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p026_ChatOp
{
    /// <summary>  26_4_发送请求记录入库返回 </summary>
    public class ZALSALIO_026_004_RetPushMsg : _IALProtocolStructure
    {
		/// <summary>
		/// Stays 0 until it is set or read from a buffer.
		/// </summary>
		int errCode;
        public ZALSALIO_026_004_RetPushMsg()
        {
			errCode = 0;
        }

        public byte getMainOrder()
        {
            return 26;
        }

        public byte getSubOrder()
        {
            return 4;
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

            // Kept equal to getMainOrder and getSubOrder by hand, here and in the overload below.
            buf.put((byte)0x1A);        // 26
            buf.put((byte)0x04);        // 4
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
            _recBuf.put((byte)0x04);        // 4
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
            // The array must hold only the 4-byte code.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
