/*
 * Wraps one int, the count of message packets received, as the body of packet 1/21. The body is 4
 * bytes, so makeFullPackage gives 2 + 4 = 6 bytes with the order bytes 1 and 21 first. makePackage
 * gives the 4-byte body alone, for readPackage(byte[]) to parse back.
 */
using PelneVia;

namespace OBLANOR.p001_BasicOp
{
	/// <summary>
	/// Order 1/21: tells the server how many message packets the client has received so far.
	/// </summary>
	public class OBLANOR_001_021_ReceivedMsg : _IALProtocolStructure
	{
		//当前已收到的消息包数量
		private int curRecMesCount;

		public OBLANOR_001_021_ReceivedMsg()
		{
			curRecMesCount = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 1;
		}

		//副序号
		public byte getSubOrder()
		{
			return 21;
		}

		//当前已收到的消息包数量
		public int getCurRecMesCount()
		{
			return curRecMesCount;
		}
		public void setCurRecMesCount(int _curRecMesCount)
		{
			curRecMesCount = _curRecMesCount;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// Must stay equal to what PutUnzipBuf writes (one putInt), since the buffers in
			// makeFullPackage and makePackage are sized from it.
			size += 4;	//curRecMesCount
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
			curRecMesCount = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(curRecMesCount);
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

		/// <summary>
		/// Reads from wherever _buf stands, so when it holds a full package the two order bytes
		/// must be read off first.
		/// </summary>
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
