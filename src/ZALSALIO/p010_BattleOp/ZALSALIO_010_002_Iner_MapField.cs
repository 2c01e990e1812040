/*
 * Holds an x and z coordinate pair and a list of Int32 actor ids. These are serialised as two
 * Int32 values followed by an Int16 count and the ids. The size depends on the list length, and
 * decoding appends to the existing list rather than replacing it.
 */
using System;
using System.Collections.Generic;
using PelneVia;

namespace ZALSALIO.p010_BattleOp
{
    public class ZALSALIO_010_002_Iner_MapField : _IALProtocolStructure
    {
        private Int32 x;
        private Int32 z;
        /// <summary>
        /// Created once in the constructor and never replaced; getActorIdList hands callers the
        /// live list.
        /// </summary>
        private List<Int32> actorIdList;

        public ZALSALIO_010_002_Iner_MapField()
        {
            x = 0;
            z = 0;
            actorIdList = new List<Int32>();
        }
        public Byte getMainOrder()
        {
            return 0;
        }
        public Byte getSubOrder()
        {
            return 0;
        }
        public Int32 getX()
        {
            return x;
        }
        public void setX(Int32 _x)
        {
            x = _x;
        }
        public Int32 getZ()
        {
            return z;
        }
        public void setZ(Int32 _z)
        {
            z = _z;
        }
        public List<Int32> getActorIdList()
        {
            return actorIdList;
        }
        public void addActorIdList(Int32 _actorIdList)
        {
            actorIdList.Add(_actorIdList);
        }
        /// <summary>
        /// 8 bytes for x and z, plus a 2-byte count and 4 bytes per id. Example: 5 ids give 8 + 2 +
        /// 20 = 30, or 32 for the full package.
        /// </summary>
        public Int32 GetBufSize()
        {
            Int32 _retBufSize =
                8 
                ;
            _retBufSize += 2 + actorIdList.Count * 4;

            return _retBufSize;
        }
        public Int32 GetFullPackBufSize()
        {
            Int32 _retBufSize =
                10 
                ;
            _retBufSize += 2 + actorIdList.Count * 4;

            return _retBufSize;
        }
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            x = _buf.getInt();
            z = _buf.getInt();
            // Decoded ids are appended after any ids already in the list; a zero or negative count
            // adds nothing.
            Int16 _actorIdListSize = _buf.getShort();
            for (Int32 i = 0; i < _actorIdListSize; i++)
            {
                Int32 _actorIdList = 0;
                _actorIdList = _buf.getInt();
                actorIdList.Add(_actorIdList);
            }
        }
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            _buf.putInt(x);
            _buf.putInt(z);
            // The Int16 count limits the list to 32767 ids if the prefix is to agree with the ids
            // written after it.
            _buf.putShort((Int16)actorIdList.Count);
            for(Int32 i = 0; i < actorIdList.Count; i++)
            {
                _buf.putInt(actorIdList[i]);
            }
        }
        public Byte[] makeFullPackage()
        {
            Int32 _allBufSize = GetBufSize() + 2;
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            _retBuf.put(getMainOrder());
            _retBuf.put(getSubOrder());
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
        /// <summary>
        /// A null buffer is ignored; otherwise the two order bytes and the record go in at the
        /// buffer's current position.
        /// </summary>
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if(_recBuf == null)
            {
                return;
            }
            _recBuf.put(getMainOrder());
            _recBuf.put(getSubOrder());
            PutUnzipBuf(_recBuf);
        }
        public Byte[] makePackage()
        {
            Int32 _allBufSize = GetBufSize();
            ALProtocolBuf _retBuf = ALProtocolBuf.allocate(_allBufSize);
            PutUnzipBuf(_retBuf);
            return _retBuf.getBuf();
        }
        public void readPackage(Byte[] _buf)
        {
            ALProtocolBuf _rBuf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(_rBuf);
        }
        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }
    }
}
