/*
 * Defines the request and result message pair for main order 250, sub order 1. The request carries
 * a string and a byte array, and the result carries only a byte array. Each class sizes its body,
 * writes its fields into an ALProtocolBuf with PutUnzipBuf and reads them back with ReadUnzipBuf
 * in the same order, so those two methods must change together. The makeFullPackage variants put
 * the two order bytes in front of the body, while makePackage and readPackage handle the body
 * alone.
 */
using System;
using PelneVia;

namespace CommonProto
{
    /*Rpc请求*/
    public class WCGCOMMM_R_250_001_ReqRpc : _IALProtocolStructure
    {
        /*Rpc请求*/
        private String className;
        /// <summary>
        /// The constructor leaves this null, and the size methods then count only the 4-byte length
        /// slot for it.
        /// </summary>
        private byte[] reqBytes;

        public WCGCOMMM_R_250_001_ReqRpc()
        {
            className = String.Empty;
            reqBytes = null;
        }

        public Byte getMainOrder()
        {   //Rpc服务=250
            return 250;
        }
        public Byte getSubOrder()
        {   //Rpc服务
            return 1;
        }

        public String getClassName()
        {
            return className;
        }
        public void setClassName(String _className)
        {
            className = _className;
        }

        public byte[] getReqBytes()
        {
            return reqBytes;
        }
        public void setReqBytes(byte[] _reqBytes)
        {
            reqBytes = _reqBytes;
        }

        public int GetBufSize()
        {
            int byteCount = 0;

            byteCount += ALProtocolCommon.GetStringBufSize(className);
            // The array costs 4 bytes for its length plus its contents, so a 10-byte reqBytes adds
            // 14 on top of the string's size as ALProtocolCommon reports it.
            byteCount += sizeof(Int32) + (reqBytes == null ? 0 : reqBytes.Length);

            return byteCount;
        }
        public int GetFullPackBufSize()
        {
            // Starting at 2 covers the main and sub order bytes, so this always equals
            // GetBufSize() + 2.
            int byteCount = sizeof(Int16);

            byteCount += ALProtocolCommon.GetStringBufSize(className);
            byteCount += sizeof(Int32) + (reqBytes == null ? 0 : reqBytes.Length);

            return byteCount;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // The read order must mirror PutUnzipBuf, string first and then byte array, or the
            // array would be read from the string's bytes.
            className = _buf.getString();
            reqBytes = _buf.getByteBuffer();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putString(className);
            _buf.putByteBuffer(reqBytes);
        }

        public byte[] makeFullPackage()
        {
            // The allocation is exactly header plus body, so the returned array is the two order
            // bytes followed by the body.
            int byteCount = GetBufSize() + sizeof(Int16);
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            buf.put((Byte)250); buf.put((Byte)1);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer returns without writing anything. Otherwise the package is appended to
            // the caller's buffer, which needs GetFullPackBufSize() bytes free.
            if (_recBuf == null) { return; }

            _recBuf.put((Byte)250); _recBuf.put((Byte)1);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int byteCount = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void readPackage(byte[] _buf)
        {
            // ReadUnzipBuf consumes no order bytes, so the array must start at the first body
            // field, as makePackage produces it.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }

    /*Rpc结果*/
    public class WCGCOMMM_R_250_001_retRpc : _IALProtocolStructure
    {
        /*Rpc结果*/
        private byte[] retBytes;

        public WCGCOMMM_R_250_001_retRpc()
        {
            retBytes = null;
        }

        public Byte getMainOrder()
        {   //Rpc服务=250
            return 250;
        }
        public Byte getSubOrder()
        {   //Rpc服务
            return 1;
        }

        public byte[] getRetBytes()
        {
            return retBytes;
        }
        public void setRetBytes(byte[] _retBytes)
        {
            retBytes = _retBytes;
        }

        public int GetBufSize()
        {
            int byteCount = 0;

            // A null retBytes still costs 4 bytes, so an empty result body is 4 bytes and its full
            // package is 6.
            byteCount += sizeof(Int32) + (retBytes == null ? 0 : retBytes.Length);

            return byteCount;
        }
        public int GetFullPackBufSize()
        {
            int byteCount = sizeof(Int16);

            byteCount += sizeof(Int32) + (retBytes == null ? 0 : retBytes.Length);

            return byteCount;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            retBytes = _buf.getByteBuffer();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            // retBytes is the only field, so this single write is the whole body and must mirror
            // ReadUnzipBuf.
            _buf.putByteBuffer(retBytes);
        }

        public byte[] makeFullPackage()
        {
            int byteCount = GetBufSize() + sizeof(Int16);
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            buf.put((Byte)250); buf.put((Byte)1);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null) { return; }

            _recBuf.put((Byte)250); _recBuf.put((Byte)1);

            PutUnzipBuf(_recBuf);
        }

        public byte[] makePackage()
        {
            int byteCount = GetBufSize();
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }

} // namespace CommonProto
