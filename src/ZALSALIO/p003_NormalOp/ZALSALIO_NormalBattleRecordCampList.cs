/*
 * Wraps a list of normal battle record camps and has no other fields. The list is written as a
 * two-byte count followed by each camp behind its own 4-byte length prefix. ReadUnzipBuf reads the
 * count, decodes each camp into a new object, jumps to the end of its declared block and appends
 * it.
 */
using System;
using System.Collections.Generic;
using PelneVia;

namespace ZALSALIO.p003_NormalOp 
{
    using Int8 = System.SByte;
    using UInt8 = System.Byte;
    using Int16 = System.Int16;
    using UInt16 =System.UInt16;
    using Int32 = System.Int32;
    using UInt32 = System.UInt32;
    using Int64 = System.Int64;
    using UInt64 = System.UInt64;


    public class ZALSALIO_NormalBattleRecordCampList : _IALProtocolStructure
    {
        /// <summary>
        /// List order is the encoding order; camps are only added.
        /// </summary>
        private System.Collections.Generic.List<ZALSALIO_NormalBattleRecordCamp>    camps;

        public ZALSALIO_NormalBattleRecordCampList()
        {
            camps = new System.Collections.Generic.List<ZALSALIO_NormalBattleRecordCamp>();
        }
        public byte getMainOrder()
        { return 0; }
        public byte getSubOrder()
        { return 0; }
        
        public System.Collections.Generic.List<ZALSALIO_NormalBattleRecordCamp> getCamps()
        { return camps; }
        public void addCamps( ZALSALIO_NormalBattleRecordCamp _camps )
        { camps.Add(_camps); }

        public int GetBufSize()
        {
            // With no fixed fields, the size is 2 for the count plus 4 and the camp's size per
            // entry: an empty list encodes to 2 bytes, and camps of 30 and 50 bytes give 2 + 34 +
            // 54 = 90.
            Int32 allsize = 0;
            allsize += sizeof(Int16); //vector2
            for (int j = 0; j < camps.Count; j++)
            { allsize += (4 + camps[j].GetBufSize()); }//camps
            return allsize;
        }
        public int GetFullPackBufSize()
        {
            // The starting 2 is the order-byte pair; with the count, an empty list gives 4.
            Int32 allsize = 2;
            allsize += sizeof(Int16); //vector2
            for (int j = 0; j < camps.Count; j++)
            { allsize += (4 + camps[j].GetBufSize()); }//camps
            return allsize;
        }
        //注意，buf读出，buf的位置会变化
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            Int16 num2 = _buf.getShort();
            // A zero or negative count reads nothing more; decoded camps are added after any
            // already present.
            for (int j = 0; j < num2; j++)
            {
                ZALSALIO_NormalBattleRecordCamp temp_struct = new ZALSALIO_NormalBattleRecordCamp();
                int subbuflen4 = (int)_buf.getInt();
                int curpos4 = _buf.getCurPos();
                temp_struct.ReadUnzipBuf(_buf); //camp
                // Jumping to the block end keeps the next camp's prefix aligned even if a camp's
                // reader stops short of its declared length.
                _buf.setPosition(curpos4 + subbuflen4);
                camps.Add(temp_struct);
            }
        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            //camps
            _buf.putShort((Int16)(camps.Count));
            for (int j = 0; j < camps.Count; j++)
            {
                // The prefix must equal the bytes the camp then writes, or the reader's jump
                // misplaces the following camp.
                _buf.putInt(camps[j].GetBufSize());
                camps[j].PutUnzipBuf(_buf); //camp
            }
        }
        #region ALProtocol 共同接口定义
        public byte[] makeFullPackage()
        {
            // Same body as makePackage with the two order bytes in front, so the buffer is two
            // bytes larger.
            int allSize = GetBufSize()+2;
            ALProtocolBuf protBuf = ALProtocolBuf.allocate(allSize);
            protBuf.put(getMainOrder());//MsgMainOrder
            protBuf.put(getSubOrder());//MsgSubOrder
            PutUnzipBuf(protBuf);
            return protBuf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            if (_recBuf==null) {return;}
            _recBuf.put(getMainOrder());//MsgMainOrder
            _recBuf.put(getSubOrder());//MsgSubOrder
            PutUnzipBuf(_recBuf);            
        }
        public byte[] makePackage()
        {
            int allSize = GetBufSize();
            ALProtocolBuf protBuf = ALProtocolBuf.allocate(allSize);
            PutUnzipBuf(protBuf);
            return protBuf.getBuf();
        }
        public void readPackage(byte[] _buf)
        {
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }
        public void readPackage(ALProtocolBuf _buf)
        { ReadUnzipBuf(_buf); }
        #endregion
    }
}
