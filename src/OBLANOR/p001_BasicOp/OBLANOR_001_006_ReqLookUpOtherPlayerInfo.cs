/*
 * Serializes the request for main order 1, sub order 6 as a fixed 12-byte body: tUid as an 8-byte
 * long, then playerDetailsType as a 4-byte int. PutUnzipBuf and ReadUnzipBuf use that same field
 * order. makeFullPackage prefixes the bytes 1 and 6, giving a 14-byte package.
 */
using System;
using PelneVia;

namespace OBLANOR.p001_BasicOp
{
    /*客户端请求查看对方角色信息*/
    public class OBLANOR_001_006_ReqLookUpOtherPlayerInfo : _IALProtocolStructure
    {
        /*客户端请求查看对方角色信息*/
        private long tUid;
        /// <summary>
        /// Both fields default to 0, so an unset request still serializes to the full 12-byte body.
        /// </summary>
        private int playerDetailsType;

        public OBLANOR_001_006_ReqLookUpOtherPlayerInfo()
        {
            tUid = 0;
            playerDetailsType = 0;

        }

        public Byte getMainOrder()
        {   //请求基本信息
            return 1;
        }
        public Byte getSubOrder()
        {   //客户端请求查看对方角色
            return 6;
        }

        public long getTUid()
        {
            return tUid;
        }
        public void setTUid(long _tUid)
        {
            tUid = _tUid;
        }
        public int getPlayerDetailsType()
        {
            return playerDetailsType;
        }
        public void setPlayerDetailsType(int _playerDetailsType)
        {
            playerDetailsType = _playerDetailsType;
        }

        // 取得字节数
        public int GetBufSize()
        {
            int byteCount = 0;

            byteCount += sizeof(Int64);
            // The total is 8 + 4 = 12 bytes, and it is fixed because neither field has a variable
            // length.
            byteCount += sizeof(Int32);

            return byteCount;
        }
        public int GetFullPackBufSize()
        {
            int byteCount = sizeof(Int16);

            byteCount += sizeof(Int64);
            byteCount += sizeof(Int32);

            return byteCount;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // The long is read first and then the int, mirroring PutUnzipBuf. Any other order
            // would misread the 12 bytes.
            tUid = _buf.getLong();
            playerDetailsType = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(tUid);
            _buf.putInt(playerDetailsType);

        }

        public byte[] makeFullPackage()
        {
            int byteCount = GetBufSize() + sizeof(Int16);
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            // The header bytes 1 and 6 are written as literals, so they must be kept in step with
            // getMainOrder and getSubOrder.
            buf.put((Byte)1); buf.put((Byte)6);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null) { return; }

            _recBuf.put((Byte)1); _recBuf.put((Byte)6);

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
            // No header is skipped here, so the array must begin with the tUid bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
} // namespace OBLANOR.p001_BasicOp
