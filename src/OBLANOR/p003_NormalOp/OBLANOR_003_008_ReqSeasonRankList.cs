/*
 * Builds and parses the 3/8 request, whose body is two 4-byte ints, start then size. PutUnzipBuf
 * and ReadUnzipBuf must keep that same order, since the fields carry no tags and swapping them on
 * one side would read each value as the other.
 */
using PelneVia;

namespace OBLANOR.p003_NormalOp
{
	/// <summary>
	/// Order 3/8: ask for a page of the season rank list.
	/// </summary>
	public class OBLANOR_003_008_ReqSeasonRankList : _IALProtocolStructure
	{
		//起始名次
		private int start;
		//数量
		private int size;

		/// <summary>
		/// Both fields stay 0 until the setters are called.
		/// </summary>
		public OBLANOR_003_008_ReqSeasonRankList()
		{
			start = 0;
			size = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 3;
		}

		//副序号
		public byte getSubOrder()
		{
			return 8;
		}

		//起始名次
		public int getStart()
		{
			return start;
		}
		public void setStart(int _start)
		{
			start = _start;
		}

		//数量
		public int getSize()
		{
			return size;
		}
		public void setSize(int _size)
		{
			size = _size;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Two ints at 4 bytes each give 8; the full package adds 2 order bytes for 10.
			int size = 0;
			size += 4;	//start
			size += 4;	//size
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
			start = _buf.getInt();
			size = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(start);
			_buf.putInt(size);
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
			// A null target returns at once without writing anything.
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
			// Body only: 8 bytes, with no order bytes in front.
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			// Fills start and then size from the wrapped array.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
