/*
 * Encodes and decodes the orders 18/3 request, whose body is two ints: the slot position, then the
 * diamond cost. makeFullPackage writes the two order bytes and then the body, for 2 + 8 = 10
 * bytes, while makePackage returns the 8-byte body alone. ReadUnzipBuf and PutUnzipBuf walk the
 * fields in the same order, and that order is the wire layout.
 */
using PelneVia;

namespace OBLANOR.p018_SummonOp
{
	/// <summary>
	/// Order 18/3: open the summon at a slot at once for diamonds.
	/// </summary>
	public class OBLANOR_018_003_ReqAkeyOpenSummon : _IALProtocolStructure
	{
		//位置
		private int pos;
		//花费钻石数
		private int costDiamondCount;

		public OBLANOR_018_003_ReqAkeyOpenSummon()
		{
			pos = 0;
			costDiamondCount = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 18;
		}

		//副序号
		public byte getSubOrder()
		{
			return 3;
		}

		//位置
		public int getPos()
		{
			return pos;
		}
		public void setPos(int _pos)
		{
			pos = _pos;
		}

		//花费钻石数
		public int getCostDiamondCount()
		{
			return costDiamondCount;
		}
		public void setCostDiamondCount(int _costDiamondCount)
		{
			costDiamondCount = _costDiamondCount;
		}

		//包体字节数
		public int GetBufSize()
		{
			// 4 bytes for pos plus 4 for costDiamondCount gives 8. This total sizes the allocated
			// buffers, so it must change with any field added to PutUnzipBuf.
			int size = 0;
			size += 4;	//pos
			size += 4;	//costDiamondCount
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
			// Reads pos before costDiamondCount; swapping them would mix the two values without
			// any error.
			pos = _buf.getInt();
			costDiamondCount = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(pos);
			_buf.putInt(costDiamondCount);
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
