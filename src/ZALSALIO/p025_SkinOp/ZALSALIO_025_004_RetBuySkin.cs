/*
 * Carries a single int result code for a skin purchase as message 25/4. PutUnzipBuf and
 * ReadUnzipBuf move just those four bytes. makeFullPackage places the order bytes 25 and 4 before
 * them, while makePackage and readPackage handle the payload alone.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p025_SkinOp
{
    /// <summary>  25_4_购买皮肤返回 </summary>
    public class ZALSALIO_025_004_RetBuySkin : _IALProtocolStructure
    {
		/// <summary>
		/// Stays 0 until it is set or read from a buffer.
		/// </summary>
		int errorCode;
        public ZALSALIO_025_004_RetBuySkin()
        {
			errorCode = 0;
        }

        public byte getMainOrder()
        {
            return 25;
        }

        public byte getSubOrder()
        {
            return 4;
        }
        public int getErrorCode() {
			return this.errorCode;
		}
		
		public void setErrorCode(int  _errorCode) {
			this.errorCode = _errorCode;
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
			errorCode = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			_buf.putInt(errorCode);
        }

        //得到完整的包
        public byte[] makeFullPackage()
        {
            int bufSize = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            // Kept equal to getMainOrder and getSubOrder by hand, here and in the overload below.
            buf.put((byte)0x19);        // 25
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

            _recBuf.put((byte)0x19);        // 25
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
            // The array must start with the code itself, with no order bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
