/*
 * Carries one skin record as message 25/3. The payload is a 4-byte length followed by the skin's
 * own bytes, and ReadUnzipBuf relies on that length to leave the buffer just after the record.
 * makeFullPackage prepends the order bytes 25 and 3, while makePackage and readPackage handle the
 * bare payload. The skin object is created in the constructor, so reading fills it in place.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p025_SkinOp
{
    /// <summary>  25_3_返回更新一个皮肤的信息  注意:此协议的结果切记不能根据此消息和请求消息直接对应，请求使用某皮肤,结果并不一定使用此皮肤； 注: 此结果并不是直接使用某皮肤的结果，而是要加载皮肤前的准备，加载资源需要时间，在使用皮肤结果确定之前，切记不能告知其他人使用该皮肤 </summary>
    public class ZALSALIO_025_003_RetUpdateSkinInfo : _IALProtocolStructure
    {
		ZALSALIO_Skininfo skinInfo;
        public ZALSALIO_025_003_RetUpdateSkinInfo()
        {
			skinInfo = new ZALSALIO_Skininfo();
        }

        public byte getMainOrder()
        {
            return 25;
        }

        public byte getSubOrder()
        {
            return 3;
        }
        public ZALSALIO_Skininfo getSkinInfo() {
			return this.skinInfo;
		}
		
		public void setSkinInfo(ZALSALIO_Skininfo  _skinInfo) {
			this.skinInfo = _skinInfo;
		}

        public int GetBufSize()
        {
            // A fixed 21 bytes whatever skinInfo holds; this is also the per-entry figure used by
            // the full skin list message.
            int retSize = 21;

            return retSize;
        }

        public int GetFullPackBufSize()
        {
            // 21 payload bytes plus 2 order bytes.
            int retSize = 23;

            return retSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			// Byte length of the skin record, as written by PutUnzipBuf.
			int unzip_size = _buf.getInt();
			
			int _buf_pos_unzip = _buf.getCurPos();
			skinInfo.ReadUnzipBuf(_buf);
			// The position is set from the stated length, so bytes the skin reader leaves unread
			// are skipped and whatever follows starts at the right offset.
			_buf.setPosition(_buf_pos_unzip + unzip_size);
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			// The length goes before the record so that the reader can jump past it.
			_buf.putInt(skinInfo.GetBufSize());
			skinInfo.PutUnzipBuf(_buf);
        }

        //得到完整的包
        public byte[] makeFullPackage()
        {
            int bufSize = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            // Must match getMainOrder and getSubOrder; the values are repeated by hand in the
            // overload below.
            buf.put((byte)0x19);        // 25
            buf.put((byte)0x03);        // 3
            PutUnzipBuf(buf);

            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer means nothing is written.
            if (_recBuf == null)
            {
                return;
            }

            _recBuf.put((byte)0x19);        // 25
            _recBuf.put((byte)0x03);        // 3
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
            // The array must begin with the length prefix, not with the order bytes.
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
