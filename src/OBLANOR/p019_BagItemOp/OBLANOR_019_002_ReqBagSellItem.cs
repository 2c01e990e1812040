/*
 * Encodes and decodes the orders 19/2 request, which gives an item id and a count, both as longs.
 * The body is itemId then itemCount, 8 + 8 = 16 bytes, and makeFullPackage puts the two order
 * bytes ahead of it for 18. makePackage returns the body alone, the form readPackage(byte[]) reads
 * back.
 */
using PelneVia;

namespace OBLANOR.p019_BagItemOp
{
	/// <summary>
	/// Order 19/2: sell a number of one bag item.
	/// </summary>
	public class OBLANOR_019_002_ReqBagSellItem : _IALProtocolStructure
	{
		//道具id
		private long itemId;
		//数量
		private long itemCount;

		public OBLANOR_019_002_ReqBagSellItem()
		{
			itemId = 0;
			itemCount = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 19;
		}

		//副序号
		public byte getSubOrder()
		{
			return 2;
		}

		//道具id
		public long getItemId()
		{
			return itemId;
		}
		public void setItemId(long _itemId)
		{
			itemId = _itemId;
		}

		//数量
		public long getItemCount()
		{
			return itemCount;
		}
		public void setItemCount(long _itemCount)
		{
			itemCount = _itemCount;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Two longs at 8 bytes each. This must match PutUnzipBuf, because the package buffers
			// are allocated to exactly this size.
			int size = 0;
			size += 8;	//itemId
			size += 8;	//itemCount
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
			// Same order as PutUnzipBuf. Both fields are longs, so a swap would read the count as
			// the id without any error.
			itemId = _buf.getLong();
			itemCount = _buf.getLong();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(itemId);
			_buf.putLong(itemCount);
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
