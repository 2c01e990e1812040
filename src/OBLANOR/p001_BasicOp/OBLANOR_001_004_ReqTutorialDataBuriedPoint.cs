/*
 * Serializes the request for main order 1, sub order 4 as a fixed 12-byte body: remoteVersionNum
 * as an 8-byte long, then buriedPointID as a 4-byte int. PutUnzipBuf and ReadUnzipBuf walk the
 * fields in that same order. makeFullPackage puts the two order bytes in front, giving a 14-byte
 * package.
 */
using System;
using PelneVia;

namespace OBLANOR.p001_BasicOp
{
    /*请求教学场景数据埋点*/
    public class OBLANOR_001_004_ReqTutorialDataBuriedPoint : _IALProtocolStructure
    {
        /*请求教学场景数据埋点*/
        private long remoteVersionNum;
        /// <summary>
        /// Both fields default to 0, so an unset request still serializes to the full 12-byte body.
        /// </summary>
        private int buriedPointID;

        public OBLANOR_001_004_ReqTutorialDataBuriedPoint()
        {
            remoteVersionNum = 0;
            buriedPointID = 0;

        }

        public Byte getMainOrder()
        {   //请求基本信息
            return 1;
        }
        public Byte getSubOrder()
        {   //请求教学场景数据埋点
            return 4;
        }

        public long getRemoteVersionNum()
        {
            return remoteVersionNum;
        }
        public void setRemoteVersionNum(long _remoteVersionNum)
        {
            remoteVersionNum = _remoteVersionNum;
        }
        public int getBuriedPointID()
        {
            return buriedPointID;
        }
        public void setBuriedPointID(int _buriedPointID)
        {
            buriedPointID = _buriedPointID;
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
            // The long is read first and then the int. Swapping them would split the 12 bytes at
            // the wrong place.
            remoteVersionNum = _buf.getLong();
            buriedPointID = _buf.getInt();
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putLong(remoteVersionNum);
            _buf.putInt(buriedPointID);

        }

        public byte[] makeFullPackage()
        {
            int byteCount = GetBufSize() + sizeof(Int16);
            ALProtocolBuf buf = ALProtocolBuf.allocate(byteCount);

            // The header bytes 1 and 4 are written as literals, so they must be kept in step with
            // getMainOrder and getSubOrder.
            buf.put((Byte)1); buf.put((Byte)4);

            PutUnzipBuf(buf);

            return buf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf == null) { return; }

            _recBuf.put((Byte)1); _recBuf.put((Byte)4);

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
            // No header is skipped here, so the array must begin with the remoteVersionNum bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);

            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
} // namespace OBLANOR.p001_BasicOp
