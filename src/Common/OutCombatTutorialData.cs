/*
 * Serializes and deserializes a list of finished tutorial stage IDs through
 * PelneVia.ALProtocolBuf. The wire body is a 2-byte count from putShort followed by one 8-byte
 * long per ID. makePackage writes only that body. makeFullPackage first writes two zero bytes and
 * then the body; those two bytes are counted by GetFullPackBufSize and by the capacity that
 * makeFullPackage allocates. Reading goes through ReadUnzipBuf, which appends to the existing list
 * instead of replacing it.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class OutCombatTutorialData : PelneVia._IALProtocolStructure
    {

        /// <summary>
        /// 已经完成的教学关卡编号列表
        /// </summary>
        private List<Int64> finishList;

        public OutCombatTutorialData()
        {
            finishList = new List<Int64>();
        }
        public Byte getMainOrder()
        {
            return 0;
        }
        public Byte getSubOrder()
        {
            return 0;
        }
        /**
         * 获取完成的教学关卡编号列表
         * @return
         */
        public List<Int64> getFinishList()
        {
            return finishList;
        }
        public void addFinishList(long _finishList)
        {
            finishList.Add(_finishList);
        }
        /// <summary>
        /// Size of the body alone: 2 bytes for the count plus 8 per ID, so three IDs give 2 + 24 =
        /// 26 bytes.
        /// </summary>
        public int GetBufSize()
        {
            int size = 0;

            size += 2;
            size += ((finishList.Count * 8));

            return size;
        }

        /// <summary>
        /// Adds the two leading bytes that makeFullPackage writes, so three IDs give 28 bytes.
        /// </summary>
        public int GetFullPackBufSize()
        {
            int size = 2;

            size += 2;
            size += ((finishList.Count * 8));

            return size;
        }
        public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            // A zero or negative count makes the loop run no times, so nothing is added.
            short sizefinishList = _buf.getShort();
            for (int i = 0; i < sizefinishList; i++)
            {
                System.Int64 vfinishList = new System.Int64();
                vfinishList = _buf.getLong();
                finishList.Add(vfinishList);
            }
        }
        public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
        {
            _buf.putShort((short)finishList.Count);
            for (int i = 0; i < finishList.Count; i++)
            {
                _buf.putLong(finishList [i]);
            }
        }
        public byte[] makeFullPackage()
        {
            // GetBufSize plus the two zero bytes written just below gives room for the whole
            // package.
            int capacity = GetBufSize() + 2;
            PelneVia.ALProtocolBuf _recBuf = PelneVia.ALProtocolBuf.allocate(capacity);
            _recBuf.put(0);
            _recBuf.put(0);
            PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
        public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
        {
            if (null == _recBuf)
            {
                return;
            }
            _recBuf.put(0);
            _recBuf.put(0);
            PutUnzipBuf(_recBuf);
        }
        public byte[] makePackage()
        {
            int capacity = GetBufSize();
            PelneVia.ALProtocolBuf _recBuf = PelneVia.ALProtocolBuf.allocate(capacity);
            PutUnzipBuf(_recBuf);
            return _recBuf.getBuf();
        }
        /// <summary>
        /// Wraps the byte array in a buffer and reads from it; the IDs read are appended after any
        /// IDs already held.
        /// </summary>
        public void readPackage(byte[] _buf)
        {
            PelneVia.ALProtocolBuf _recBuf = new PelneVia.ALProtocolBuf(_buf);
            ReadUnzipBuf(_recBuf);
        }
        public void readPackage(PelneVia.ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }
}
