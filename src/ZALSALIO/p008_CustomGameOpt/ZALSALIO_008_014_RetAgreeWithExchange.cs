/*
 * Wraps an int result code for message 8/14. The body is a single 4-byte value handled
 * symmetrically by PutUnzipBuf and ReadUnzipBuf. makeFullPackage puts the order bytes 8 and 14
 * before it, while makePackage and the readPackage overloads work without them.
 */
using UnityEngine;

using PelneVia;

using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
    public class ZALSALIO_008_014_RetAgreeWithExchange : PelneVia._IALProtocolStructure
    {
        /// <summary>
        /// Zero by default, changed only by the setter or by ReadUnzipBuf.
        /// </summary>
        private int errorCode;
    
        public ZALSALIO_008_014_RetAgreeWithExchange()
        {
            this.errorCode = 0;
        }
    
        public byte getMainOrder()
        {
            return 8;
        }
    
        public byte getSubOrder()
        {
            return 14;
        }
    
        // Getter and Setter
        public int getErrorCode()
        {
            return this.errorCode;
        }
    
        public void setErrorCode(int _errorCode)
        {
            this.errorCode = _errorCode;
        }
    
        public int GetBufSize()
        {
            int pack_size = 0;
            pack_size += 4;    // this.errorCode
            return pack_size;
        }
    
        /// <summary>
        /// Returns 6, the 4-byte code plus the 2 order bytes, matching makeFullPackage.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int pack_size = 0;
            pack_size += 2; // 包头( -2 字节) + 包尾 (+ 2 字节)
            pack_size += 4;    // this.errorCode
            return pack_size;
        }
    
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            this.errorCode = _buf.getInt();
        }
    
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(this.errorCode);
        }
    
        public byte[] makeFullPackage()
        {
            // 6 bytes allocated and filled as 8, 14, then the error code.
            int pack_size = this.GetBufSize() + 2;
            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_size);
            _buf.put((System.Byte)8);
            _buf.put((System.Byte)14);
            this.PutUnzipBuf(_buf);
            return _buf.getBuf();
        }
    
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // If the buffer is null the call does nothing.
            if (_recBuf == null)
            {
                return;
            }
            _recBuf.put((System.Byte)8);
            _recBuf.put((System.Byte)14);
            this.PutUnzipBuf(_recBuf);
        }
        public byte[] makePackage()
        {
            // Yields only the 4-byte code, with no order bytes to tag the message.
            int pack_size = this.GetBufSize();
            ALProtocolBuf _buf = ALProtocolBuf.allocate(pack_size);
            this.PutUnzipBuf(_buf);
            return _buf.getBuf();
        }
    
        public void readPackage(byte[] _buf)
        {
            // The first four bytes are decoded as the error code, so the input must be body-only.
            ALProtocolBuf _recBuf = new ALProtocolBuf(_buf);
            this.ReadUnzipBuf(_recBuf);
        }
    
        public void readPackage(ALProtocolBuf _buf)
        {
            this.ReadUnzipBuf(_buf);
        }
    };
}
