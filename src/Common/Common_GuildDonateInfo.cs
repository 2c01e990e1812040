/*
 * Holds one donation log entry: a request id, the donor's profile as a nested
 * Common_GuildMemberInfo, a card id, a count and a time. It serializes with the same GetBufSize,
 * PutUnzipBuf and ReadUnzipBuf pattern as the flat structures, except that the nested member is
 * written behind a 4-byte length prefix. On reading, that prefix lets the reader jump to the end
 * of the member block, whatever the member's own read consumed.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// One donation log entry: who gave how many of a card to which request, and when.
	/// </summary>
	public class Common_GuildDonateInfo : _IALProtocolStructure
	{
		//请求id
		private long reqId;
		//捐献者
		private Common_GuildMemberInfo guildMemberInfo;
		//卡牌id
		private long cardId;
		//捐献数量
		private int donateCount;
		//捐献时间(秒)
		private int timeTag;

		public Common_GuildDonateInfo()
		{
			reqId = 0;
			// The nested member is created up front because GetBufSize, PutUnzipBuf and
			// ReadUnzipBuf call into it without a null check. Passing null to the setter would
			// break all three.
			guildMemberInfo = new Common_GuildMemberInfo();
			cardId = 0;
			donateCount = 0;
			timeTag = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			return 0;
		}

		//请求id
		public long getReqId()
		{
			return reqId;
		}
		public void setReqId(long _reqId)
		{
			reqId = _reqId;
		}

		//捐献者
		public Common_GuildMemberInfo getGuildMemberInfo()
		{
			return guildMemberInfo;
		}
		public void setGuildMemberInfo(Common_GuildMemberInfo _guildMemberInfo)
		{
			guildMemberInfo = _guildMemberInfo;
		}

		//卡牌id
		public long getCardId()
		{
			return cardId;
		}
		public void setCardId(long _cardId)
		{
			cardId = _cardId;
		}

		//捐献数量
		public int getDonateCount()
		{
			return donateCount;
		}
		public void setDonateCount(int _donateCount)
		{
			donateCount = _donateCount;
		}

		//捐献时间(秒)
		public int getTimeTag()
		{
			return timeTag;
		}
		public void setTimeTag(int _timeTag)
		{
			timeTag = _timeTag;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Counts 8 + 8 + 4 + 4 for the flat fields plus 4 for the member's length prefix,
			// which is 28 bytes plus the member body. A member body of 71 bytes gives 99.
			int size = 0;
			size += 8;	//reqId
			size += 4 + guildMemberInfo.GetBufSize();	//guildMemberInfo
			size += 8;	//cardId
			size += 4;	//donateCount
			size += 4;	//timeTag
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			reqId = _buf.getLong();
			// After the nested read, the position is set to the prefix's end mark. Any bytes
			// inside the member block that its ReadUnzipBuf does not consume are skipped.
			int guildMemberInfoLength = _buf.getInt();
			int guildMemberInfoPos = _buf.getCurPos();
			guildMemberInfo.ReadUnzipBuf(_buf);
			_buf.setPosition(guildMemberInfoPos + guildMemberInfoLength);
			cardId = _buf.getLong();
			donateCount = _buf.getInt();
			timeTag = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(reqId);
			// The prefix is the member's GetBufSize. That method must count exactly what
			// PutUnzipBuf writes, or the reader's jump will not land on cardId.
			_buf.putInt(guildMemberInfo.GetBufSize());
			guildMemberInfo.PutUnzipBuf(_buf);
			_buf.putLong(cardId);
			_buf.putInt(donateCount);
			_buf.putInt(timeTag);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			int size = GetBufSize() + 2;
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//将完整协议包写入指定缓存
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// Does nothing when the target buffer is null.
			if (_recBuf == null)
			{
				return;
			}
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}

		//生成包体
		public byte[] makePackage()
		{
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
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
