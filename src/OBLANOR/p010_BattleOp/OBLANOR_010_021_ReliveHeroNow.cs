/*
 * Converts a client operation serial and a hero actor id, stored as two longs, to and from bytes.
 * makeFullPackage prefixes them with the order bytes 10 and 21, giving an 18-byte packet. The body
 * layout equals that of orders 10/20, 10/22 and 10/23, and only the sub order byte distinguishes
 * them.
 */
using PelneVia;

namespace OBLANOR.p010_BattleOp
{
	/// <summary>
	/// Order 10/21: revive a hero at once.
	/// </summary>
	public class OBLANOR_010_021_ReliveHeroNow : _IALProtocolStructure
	{
		//客户端操作序列号
		private long clientOpSerialize;
		//英雄角色id
		private long heroActorId;

		public OBLANOR_010_021_ReliveHeroNow()
		{
			clientOpSerialize = 0;
			heroActorId = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 10;
		}

		//副序号
		public byte getSubOrder()
		{
			return 21;
		}

		//客户端操作序列号
		public long getClientOpSerialize()
		{
			return clientOpSerialize;
		}
		public void setClientOpSerialize(long _clientOpSerialize)
		{
			clientOpSerialize = _clientOpSerialize;
		}

		//英雄角色id
		public long getHeroActorId()
		{
			return heroActorId;
		}
		public void setHeroActorId(long _heroActorId)
		{
			heroActorId = _heroActorId;
		}

		//包体字节数
		public int GetBufSize()
		{
			// 8 + 8 = 16 bytes, one long per field.
			int size = 0;
			size += 8;	//clientOpSerialize
			size += 8;	//heroActorId
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			// Full packet is 2 + 16 = 18 bytes.
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Read order matches PutUnzipBuf: serial first, then hero actor id.
			clientOpSerialize = _buf.getLong();
			heroActorId = _buf.getLong();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientOpSerialize);
			_buf.putLong(heroActorId);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// Writes main order 10 and sub order 21 ahead of the body.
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
			// Returns silently on a null target.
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
			// Returns the bare 16-byte body, which carries no order bytes.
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

		/// <summary>
		/// The buffer must be positioned at the body, not at the order bytes.
		/// </summary>
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
