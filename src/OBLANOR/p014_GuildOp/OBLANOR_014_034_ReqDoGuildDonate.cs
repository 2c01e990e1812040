/*
 * Builds and parses the order 14/34 message, whose body is three 8-byte longs in the order
 * guildId, reqDonateId, cardId. ReadUnzipBuf and PutUnzipBuf walk the fields in that same order,
 * and GetBufSize counts one 8 per field. A full package is the main order byte, the sub order byte
 * and this body, written by either makeFullPackage overload.
 */
using PelneVia;

namespace OBLANOR.p014_GuildOp
{
	/// <summary>
	/// Order 14/34: donate a card to a request.
	/// </summary>
	public class OBLANOR_014_034_ReqDoGuildDonate : _IALProtocolStructure
	{
		//公会id
		private long guildId;
		//捐献请求id
		private long reqDonateId;
		//卡牌id
		private long cardId;

		public OBLANOR_014_034_ReqDoGuildDonate()
		{
			guildId = 0;
			reqDonateId = 0;
			cardId = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 14;
		}

		//副序号
		public byte getSubOrder()
		{
			return 34;
		}

		//公会id
		public long getGuildId()
		{
			return guildId;
		}
		public void setGuildId(long _guildId)
		{
			guildId = _guildId;
		}

		//捐献请求id
		public long getReqDonateId()
		{
			return reqDonateId;
		}
		public void setReqDonateId(long _reqDonateId)
		{
			reqDonateId = _reqDonateId;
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

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			size += 8;	//guildId
			size += 8;	//reqDonateId
			// Three longs give 8 + 8 + 8 = 24 body bytes, and GetFullPackBufSize gives 26.
			size += 8;	//cardId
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
			// All three fields share the long type, so reordering these lines would not fail. It
			// would instead silently put reqDonateId into guildId or cardId.
			guildId = _buf.getLong();
			reqDonateId = _buf.getLong();
			cardId = _buf.getLong();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(guildId);
			_buf.putLong(reqDonateId);
			_buf.putLong(cardId);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// 26 bytes are allocated: 2 order bytes and the 24-byte body.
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
