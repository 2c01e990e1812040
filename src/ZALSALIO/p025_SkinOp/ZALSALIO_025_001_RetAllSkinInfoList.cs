/*
 * Carries a list of skin records as message 25/1. The payload is a 16-bit count followed, for each
 * skin, by a 4-byte length and that skin's bytes. PutUnzipBuf writes this layout, and ReadUnzipBuf
 * rebuilds it, using each length to jump to the next entry. GetBufSize budgets 21 bytes per entry,
 * the same fixed figure that the single-skin update message uses for one length-prefixed skin
 * record. makeFullPackage adds the order bytes 25 and 1 in front, while makePackage and
 * readPackage deal with the payload alone.
 */
using PelneVia;
using Common;
using System;
using System.Collections.Generic;

namespace ZALSALIO.p025_SkinOp
{
    /// <summary>  25_1_返回所有的皮肤信息 </summary>
    public class ZALSALIO_025_001_RetAllSkinInfoList : _IALProtocolStructure
    {
		/// <summary>
		/// Created empty; addAllSkinInfos and ReadUnzipBuf only ever append to it.
		/// </summary>
		List<ZALSALIO_Skininfo> allSkinInfos;
        public ZALSALIO_025_001_RetAllSkinInfoList()
        {
			allSkinInfos = new List<ZALSALIO_Skininfo>();
        }

        public byte getMainOrder()
        {
            return 25;
        }

        public byte getSubOrder()
        {
            return 1;
        }
        public List<ZALSALIO_Skininfo> getAllSkinInfos() {
			return this.allSkinInfos;
		}
		
		/// <summary>
		/// Appends one entry with no check for null or for duplicates.
		/// </summary>
		public void addAllSkinInfos(ZALSALIO_Skininfo  _allSkinInfos) {
			this.allSkinInfos.Add(_allSkinInfos);
		}

        public int GetBufSize()
        {
            int retSize = 0;
			// 2 bytes for the count plus 21 per entry: 3 skins give 2 + 63 = 65.
			retSize += 2 + this.allSkinInfos.Count * 21; //allSkinInfos

            return retSize;
        }

        public int GetFullPackBufSize()
        {
			int retSize = 2;
			// The same sum plus the 2 order bytes, so 3 skins give 67.
			retSize += 2 + this.allSkinInfos.Count * 21; //allSkinInfos

            return retSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			// Entries are appended to the current list, which is not cleared first, so reading
			// into an instance that already holds skins keeps the old ones; a count of 0 leaves
			// the list unchanged.
			int allSkinInfosLeng = _buf.getShort();
			for(int allSkinInfosIndex = 0; allSkinInfosIndex < allSkinInfosLeng; allSkinInfosIndex++){
				// A fresh object for each entry, so list elements never share state.
				ZALSALIO_Skininfo temp_allSkinInfos = new ZALSALIO_Skininfo();
				int unzip_size = _buf.getInt();
				int _buf_pos_unzip = _buf.getCurPos();
				temp_allSkinInfos.ReadUnzipBuf(_buf);
				// Moves to the end of this entry by its stated length, so the next entry's length
				// is read from the right offset.
				_buf.setPosition(_buf_pos_unzip + unzip_size);
				this.allSkinInfos.Add(temp_allSkinInfos);
			}//allSkinInfos
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			// The count is written as a 16-bit short, to pair with getShort in ReadUnzipBuf.
			_buf.putShort((short)this.allSkinInfos.Count);
			for(int allSkinInfosIndex = 0; allSkinInfosIndex < this.allSkinInfos.Count; allSkinInfosIndex++){
				// Each entry's length goes first so that the reader can skip to the following
				// entry.
				_buf.putInt(this.allSkinInfos[allSkinInfosIndex].GetBufSize());
				this.allSkinInfos[allSkinInfosIndex].PutUnzipBuf(_buf);
			}//allSkinInfos
        }

        //得到完整的包
        public byte[] makeFullPackage()
        {
            // The extra two bytes hold the order pair 25 and 1.
            int bufSize = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            buf.put((byte)0x19);        // 25
            buf.put((byte)0x01);        // 1
            PutUnzipBuf(buf);

            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer returns without writing anything.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)0x19);        // 25
            _recBuf.put((byte)0x01);        // 1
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
            // Expects the bare payload, beginning with the count, as makePackage produces it.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
