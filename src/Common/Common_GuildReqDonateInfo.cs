/*
 * Holds one donation request: request id, the requesting member, card id, the cap, the running
 * total, request time and a list of per-donor counts. The requester and each list entry are
 * written behind 4-byte length prefixes, and the list itself behind a 2-byte count. This lets
 * ReadUnzipBuf rebuild each nested item and then jump to its end mark. GetBufSize mirrors this
 * layout so the packaging methods can allocate exactly.
 */
using System.Collections.Generic;
using PelneVia;

namespace Common
{
	/// <summary>
	/// One donation request: who asked, for which card, the limit, the count so far and the donors.
	/// </summary>
	public class Common_GuildReqDonateInfo : _IALProtocolStructure
	{
		//请求id
		private long id;
		//请求者
		private Common_GuildMemberInfo reqGuildMemberInfo;
		//卡牌id
		private long cardId;
		//请求数量上限
		private int reqDonateCountLimit;
		//已捐献数量
		private int donateCount;
		//请求时间(秒)
		private int reqTimeTag;
		//各捐献者的捐献数量
		private List<Common_GuildReqDonateCountInfo> guildReqDonateCountInfoList;

		public Common_GuildReqDonateInfo()
		{
			id = 0;
			// The nested member and the list are created here because GetBufSize and PutUnzipBuf
			// use both without null checks.
			reqGuildMemberInfo = new Common_GuildMemberInfo();
			cardId = 0;
			reqDonateCountLimit = 0;
			donateCount = 0;
			reqTimeTag = 0;
			guildReqDonateCountInfoList = new List<Common_GuildReqDonateCountInfo>();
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
		public long getId()
		{
			return id;
		}
		public void setId(long _id)
		{
			id = _id;
		}

		//请求者
		public Common_GuildMemberInfo getReqGuildMemberInfo()
		{
			return reqGuildMemberInfo;
		}
		public void setReqGuildMemberInfo(Common_GuildMemberInfo _reqGuildMemberInfo)
		{
			reqGuildMemberInfo = _reqGuildMemberInfo;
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

		//请求数量上限
		public int getReqDonateCountLimit()
		{
			return reqDonateCountLimit;
		}
		public void setReqDonateCountLimit(int _reqDonateCountLimit)
		{
			reqDonateCountLimit = _reqDonateCountLimit;
		}

		//已捐献数量
		public int getDonateCount()
		{
			return donateCount;
		}
		public void setDonateCount(int _donateCount)
		{
			donateCount = _donateCount;
		}

		//请求时间(秒)
		public int getReqTimeTag()
		{
			return reqTimeTag;
		}
		public void setReqTimeTag(int _reqTimeTag)
		{
			reqTimeTag = _reqTimeTag;
		}

		//各捐献者的捐献数量
		public List<Common_GuildReqDonateCountInfo> getGuildReqDonateCountInfoList()
		{
			return guildReqDonateCountInfoList;
		}
		/// <summary>
		/// Appends to the same list instance that getGuildReqDonateCountInfoList returns, so the
		/// entry is included in the next size count and write.
		/// </summary>
		public void addGuildReqDonateCountInfoList(Common_GuildReqDonateCountInfo _guildReqDonateCountInfoList)
		{
			guildReqDonateCountInfoList.Add(_guildReqDonateCountInfoList);
		}

		//包体字节数
		public int GetBufSize()
		{
			// Flat fields take 8 + 8 + 4 + 4 + 4 = 28, plus 4 for the requester's prefix and 2 for
			// the list count: 34 bytes plus the requester body. Each donor adds its 4-byte prefix
			// and 12-byte body. With a 71-byte requester and three donors, the total is 34 + 71 +
			// 3 x 16 = 153.
			int size = 0;
			size += 8;	//id
			size += 4 + reqGuildMemberInfo.GetBufSize();	//reqGuildMemberInfo
			size += 8;	//cardId
			size += 4;	//reqDonateCountLimit
			size += 4;	//donateCount
			size += 4;	//reqTimeTag
			size += 2;	//guildReqDonateCountInfoList count
			for (int i = 0; i < guildReqDonateCountInfoList.Count; i++)
			{
				size += 4 + guildReqDonateCountInfoList[i].GetBufSize();
			}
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
			id = _buf.getLong();
			// The reader jumps to the prefix's end mark after the nested read. The position for
			// cardId therefore comes from the length written, not from what the member's
			// ReadUnzipBuf consumed.
			int reqGuildMemberInfoLength = _buf.getInt();
			int reqGuildMemberInfoPos = _buf.getCurPos();
			reqGuildMemberInfo.ReadUnzipBuf(_buf);
			_buf.setPosition(reqGuildMemberInfoPos + reqGuildMemberInfoLength);
			cardId = _buf.getLong();
			reqDonateCountLimit = _buf.getInt();
			donateCount = _buf.getInt();
			reqTimeTag = _buf.getInt();
			// The count is a signed 16-bit value read before the entries. Each entry then repeats
			// the prefix, read and jump steps used for the requester.
			short guildReqDonateCountInfoListCount = _buf.getShort();
			for (int i = 0; i < guildReqDonateCountInfoListCount; i++)
			{
				Common_GuildReqDonateCountInfo item = new Common_GuildReqDonateCountInfo();
				int itemLength = _buf.getInt();
				int itemPos = _buf.getCurPos();
				item.ReadUnzipBuf(_buf);
				_buf.setPosition(itemPos + itemLength);
				// Entries are appended after any already in the list.
				guildReqDonateCountInfoList.Add(item);
			}
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(id);
			_buf.putInt(reqGuildMemberInfo.GetBufSize());
			reqGuildMemberInfo.PutUnzipBuf(_buf);
			_buf.putLong(cardId);
			_buf.putInt(reqDonateCountLimit);
			_buf.putInt(donateCount);
			_buf.putInt(reqTimeTag);
			// The count is cast to short to fill the 2 bytes that GetBufSize reserves for it.
			_buf.putShort((short)guildReqDonateCountInfoList.Count);
			for (int i = 0; i < guildReqDonateCountInfoList.Count; i++)
			{
				// Each entry's prefix is its GetBufSize, which is 12 for
				// Common_GuildReqDonateCountInfo. The reader uses it as its jump distance.
				_buf.putInt(guildReqDonateCountInfoList[i].GetBufSize());
				guildReqDonateCountInfoList[i].PutUnzipBuf(_buf);
			}
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// Header plus body, matching GetFullPackBufSize.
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
			// Returns at once when there is no buffer to write into.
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
