/*
 * Carries a message made of a client operation serial, an actor id and an x/y position, and moves
 * it between fields and ALProtocolBuf bytes. The caller sets the fields and then picks one of two
 * outputs. makeFullPackage gives a packet led by the order bytes 10 and 11, and makePackage gives
 * the body alone. On receipt, readPackage fills the fields through ReadUnzipBuf, which reads in
 * the same order PutUnzipBuf writes.
 */
using PelneVia;

namespace OBLANOR.p010_BattleOp
{
	/// <summary>
	/// Order 10/11: put a pre-building on the map.
	/// </summary>
	public class OBLANOR_010_011_PutPreBuilding : _IALProtocolStructure
	{
		//客户端操作序列号
		private long clientOpSerialize;
		//建筑角色id
		private long actorId;
		//放置x
		private int putX;
		//放置y
		private int putY;

		public OBLANOR_010_011_PutPreBuilding()
		{
			clientOpSerialize = 0;
			actorId = 0;
			putX = 0;
			putY = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 10;
		}

		//副序号
		public byte getSubOrder()
		{
			return 11;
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

		//建筑角色id
		public long getActorId()
		{
			return actorId;
		}
		public void setActorId(long _actorId)
		{
			actorId = _actorId;
		}

		//放置x
		public int getPutX()
		{
			return putX;
		}
		public void setPutX(int _putX)
		{
			putX = _putX;
		}

		//放置y
		public int getPutY()
		{
			return putY;
		}
		public void setPutY(int _putY)
		{
			putY = _putY;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Two longs and two ints give 8 + 8 + 4 + 4 = 24 bytes; this must change whenever
			// PutUnzipBuf gains or loses a field.
			int size = 0;
			size += 8;	//clientOpSerialize
			size += 8;	//actorId
			size += 4;	//putX
			size += 4;	//putY
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			// Adds the two order bytes, so 26 bytes for this message.
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			clientOpSerialize = _buf.getLong();
			actorId = _buf.getLong();
			putX = _buf.getInt();
			putY = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// This sequence defines the wire layout, so ReadUnzipBuf and GetBufSize must be edited
			// together with it.
			_buf.putLong(clientOpSerialize);
			_buf.putLong(actorId);
			_buf.putInt(putX);
			_buf.putInt(putY);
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
			// With a null target the call returns without writing anything.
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
			// The result carries no order bytes, so the receiver must already know this is order
			// 10/11 to decode it.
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
		/// Reads straight from the given buffer, which must be positioned at the body rather than
		/// at the order bytes.
		/// </summary>
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
