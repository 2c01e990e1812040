/*
 * Carries a list of Common.ZALSALIO_PlayerCardInfo entries under main order 4 and sub order 1,
 * which makeFullPackage writes ahead of the body. The body is a two-byte count followed by each
 * card as a 4-byte length and the card's own bytes. ReadUnzipBuf mirrors this by decoding each
 * card into a new object, jumping to the end of its declared block, and appending it. The size
 * estimate uses a fixed per-card figure instead of asking each card.
 */
using System;
using System.Collections.Generic;
using PelneVia;

namespace ZALSALIO.p004_AtlasOp 
{
    using Int8 = System.SByte;
    using UInt8 = System.Byte;
    using Int16 = System.Int16;
    using UInt16 =System.UInt16;
    using Int32 = System.Int32;
    using UInt32 = System.UInt32;
    using Int64 = System.Int64;
    using UInt64 = System.UInt64;


    public class ZALSALIO_004_001_RetCardList : _IALProtocolStructure
    {
        /// <summary>
        /// Cards keep list order on the wire; the list is only appended to.
        /// </summary>
        private System.Collections.Generic.List<Common.ZALSALIO_PlayerCardInfo>    cards;

        public ZALSALIO_004_001_RetCardList()
        {
            cards = new System.Collections.Generic.List<Common.ZALSALIO_PlayerCardInfo>();
        }
        /// <summary>
        /// 4 is written as the first byte of a full package, with getSubOrder's 1 after it.
        /// </summary>
        public byte getMainOrder()
        { return 4; }
        public byte getSubOrder()
        { return 1; }
        
        public System.Collections.Generic.List<Common.ZALSALIO_PlayerCardInfo> getCards()
        { return cards; }
        public void addCards( Common.ZALSALIO_PlayerCardInfo _cards )
        { cards.Add(_cards); }

        public int GetBufSize()
        {
            Int32 allsize = 0;
            // Each card is counted as a fixed 33 bytes including its 4-byte prefix, while
            // PutUnzipBuf writes 4 plus cards[j].GetBufSize(); three cards give 2 + 99 = 101
            // bytes, the size makePackage allocates.
            allsize += 2 + cards.Count * (33); //cards
            return allsize;
        }
        public int GetFullPackBufSize()
        {
            // The extra 2 is the order-byte pair.
            Int32 allsize = 2;
            allsize += 2 + cards.Count * (33); //cards
            return allsize;
        }
        //注意，buf读出，buf的位置会变化
        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
            // A zero or negative count decodes nothing; cards read are appended to any already
            // present.
            Int16 num0 = _buf.getShort();
            for (int j = 0; j < num0; j++)
            {
                Common.ZALSALIO_PlayerCardInfo temp_struct = new Common.ZALSALIO_PlayerCardInfo();
                int subbuflen0 = (int)_buf.getInt();
                int curpos0 = _buf.getCurPos();
                temp_struct.ReadUnzipBuf(_buf); //playercard
                // Jumping to the declared end keeps the next card's prefix aligned.
                _buf.setPosition(curpos0 + subbuflen0);
                cards.Add(temp_struct);
            }
        }
        
        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
            //cards
            _buf.putShort((Int16)(cards.Count));
            for (int j = 0; j < cards.Count; j++)
            {
                // The prefix is the card's own GetBufSize, the length the reader uses to jump past
                // it.
                _buf.putInt(cards[j].GetBufSize());
                cards[j].PutUnzipBuf(_buf); //playercard
            }
        }
        #region ALProtocol 共同接口定义
        public byte[] makeFullPackage()
        {
            // Allocates GetBufSize() + 2, then writes 4 and 1 before the card list.
            int allSize = GetBufSize()+2;
            ALProtocolBuf protBuf = ALProtocolBuf.allocate(allSize);
            protBuf.put(getMainOrder());//MsgMainOrder
            protBuf.put(getSubOrder());//MsgSubOrder
            PutUnzipBuf(protBuf);
            return protBuf.getBuf();
        }
        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer returns without writing.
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
