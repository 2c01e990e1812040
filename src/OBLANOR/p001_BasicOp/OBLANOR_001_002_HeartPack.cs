/*
 * Carries a heartbeat's two long values, the client's send time and its worked-out server time,
 * and turns them to and from bytes. PutUnzipBuf and ReadUnzipBuf fix the field order, and
 * GetBufSize counts the body. The make methods either put the main and sub order bytes (1, 2) in
 * front or leave them off. A full package is 2 + 8 + 8 = 18 bytes.
 */
using PelneVia;

namespace OBLANOR.p001_BasicOp
{
	/// <summary>
	/// Heartbeat, order 1/2: the client's own time tag and the server time it has worked out.
	/// </summary>
	public class OBLANOR_001_002_HeartPack : _IALProtocolStructure
	{
		//客户端发送时的本地时间戳
		private long clientTimeTag;
		//客户端推算的服务器时间戳
		private long calServerTimeTag;

		public OBLANOR_001_002_HeartPack()
		{
			// Both stay 0 until the setters or a read fill them, so a package made straight away
			// carries two zero values.
			clientTimeTag = 0;
			calServerTimeTag = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 1;
		}

		//副序号
		public byte getSubOrder()
		{
			return 2;
		}

		//客户端发送时的本地时间戳
		public long getClientTimeTag()
		{
			return clientTimeTag;
		}
		public void setClientTimeTag(long _clientTimeTag)
		{
			clientTimeTag = _clientTimeTag;
		}

		//客户端推算的服务器时间戳
		public long getCalServerTimeTag()
		{
			return calServerTimeTag;
		}
		public void setCalServerTimeTag(long _calServerTimeTag)
		{
			calServerTimeTag = _calServerTimeTag;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			size += 8;	//clientTimeTag
			size += 8;	//calServerTimeTag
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
			// Must read in the same order PutUnzipBuf writes; swapping these two lines would swap
			// the values on the far side, and since both are longs nothing would flag it.
			clientTimeTag = _buf.getLong();
			calServerTimeTag = _buf.getLong();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientTimeTag);
			_buf.putLong(calServerTimeTag);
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
