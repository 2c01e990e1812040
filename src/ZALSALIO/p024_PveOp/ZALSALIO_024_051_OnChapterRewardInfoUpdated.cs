/*
 * Carries a chapter reward-info record as message 24/51 and moves it to and from an ALProtocolBuf.
 * The payload is a 4-byte length followed by the rewardInfo bytes. PutUnzipBuf writes that
 * payload, and ReadUnzipBuf reads it back, using the length to land just past the record.
 * makeFullPackage puts the two order bytes in front of the payload. makePackage and readPackage
 * work on the bare payload, so a buffer given to readPackage must start at the length prefix.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p024_PveOp
{
    /// <summary>  24_51_副本章节领取奖励状况信息 </summary>
    public class ZALSALIO_024_051_OnChapterRewardInfoUpdated : _IALProtocolStructure
    {
		/// <summary>
		/// Created in the constructor so that ReadUnzipBuf fills an existing object in place.
		/// </summary>
		ZALSALIO_PveChapterRewardInfo rewardInfo;
        public ZALSALIO_024_051_OnChapterRewardInfoUpdated()
        {
			rewardInfo = new ZALSALIO_PveChapterRewardInfo();
        }

        public byte getMainOrder()
        {
            return 24;
        }

        public byte getSubOrder()
        {
            return 51;
        }
        public ZALSALIO_PveChapterRewardInfo getRewardInfo() {
			return this.rewardInfo;
		}
		
		public void setRewardInfo(ZALSALIO_PveChapterRewardInfo  _rewardInfo) {
			this.rewardInfo = _rewardInfo;
		}

        public int GetBufSize()
        {
            // A fixed count that does not depend on what rewardInfo holds; makePackage sizes its
            // buffer from this value.
            int retSize = 16;

            return retSize;
        }

        public int GetFullPackBufSize()
        {
            // The payload size plus the two order bytes: 16 + 2 = 18.
            int retSize = 18;

            return retSize;
        }

        public void ReadUnzipBuf(ALProtocolBuf _buf)
        {
			// Byte length of the nested record, as PutUnzipBuf wrote it.
			int unzip_size = _buf.getInt();
			
			int _buf_pos_unzip = _buf.getCurPos();
			rewardInfo.ReadUnzipBuf(_buf);
			// The end of the record comes from its stated length, not from how much
			// rewardInfo.ReadUnzipBuf consumed, so any bytes the nested reader leaves unread are
			// skipped.
			_buf.setPosition(_buf_pos_unzip + unzip_size);
        }

        public void PutUnzipBuf(ALProtocolBuf _buf)
        {
			// The length has to come before the record so that ReadUnzipBuf can jump past it.
			_buf.putInt(rewardInfo.GetBufSize());
			rewardInfo.PutUnzipBuf(_buf);
        }

        //得到完整的包
        public byte[] makeFullPackage()
        {
            // Two extra bytes for the main and sub order written below.
            int bufSize = GetBufSize() + 2;
            ALProtocolBuf buf = ALProtocolBuf.allocate(bufSize);

            // These values must match getMainOrder and getSubOrder; they are repeated as literals
            // here and in the overload below, so a change has to be made in all three places.
            buf.put((byte)0x18);        // 24
            buf.put((byte)0x33);        // 51
            PutUnzipBuf(buf);

            return buf.getBuf();
        }

        public void makeFullPackage(ALProtocolBuf _recBuf)
        {
            // A null buffer is ignored: nothing is written and no error is raised.
            if (_recBuf == null)
            {
                return;
            }

            // Writes at the caller's current position and does not check capacity here;
            // GetFullPackBufSize gives the number of bytes this writes for a fixed-size payload.
            _recBuf.put((byte)0x18);        // 24
            _recBuf.put((byte)0x33);        // 51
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
            ALProtocolBuf buf = new ALProtocolBuf(_buf);
            ReadUnzipBuf(buf);
        }

        public void readPackage(ALProtocolBuf _buf)
        {
            ReadUnzipBuf(_buf);
        }


    }
}
