/*
 * Encodes and decodes the orders 18/6 request: a slot position, the id of the speed-up item and
 * how many of it to use. The body is int, long, int in that order, 4 + 8 + 4 = 16 bytes, so
 * makeFullPackage returns 18 bytes led by the two order bytes. ReadUnzipBuf and PutUnzipBuf keep
 * the same field order, which defines the layout.
 */
using PelneVia;

namespace OBLANOR.p018_SummonOp
{
	/// <summary>
	/// Order 18/6: speed up the summon at a slot with items.
	/// </summary>
	public class OBLANOR_018_006_ReqSpeedUpSummon : _IALProtocolStructure
	{
		//位置
		private int pos;
		//加速道具id
		private long speedUpItemId;
		//加速道具数量
		private int speedUpItemCount;

		public OBLANOR_018_006_ReqSpeedUpSummon()
		{
			pos = 0;
			speedUpItemId = 0;
			speedUpItemCount = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 18;
		}

		//副序号
		public byte getSubOrder()
		{
			return 6;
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

		//加速道具id
		public long getSpeedUpItemId()
		{
			return speedUpItemId;
		}
		public void setSpeedUpItemId(long _speedUpItemId)
		{
			speedUpItemId = _speedUpItemId;
		}

		//加速道具数量
		public int getSpeedUpItemCount()
		{
			return speedUpItemCount;
		}
		public void setSpeedUpItemCount(int _speedUpItemCount)
		{
			speedUpItemCount = _speedUpItemCount;
		}

		//包体字节数
		public int GetBufSize()
		{
			// The 8 for speedUpItemId matches putLong and the two 4s match putInt. The sum must
			// track PutUnzipBuf, because buffers are allocated to exactly this size.
			int size = 0;
			size += 4;	//pos
			size += 8;	//speedUpItemId
			size += 4;	//speedUpItemCount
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
			// The long sits between the two ints, so reading it out of place would shift every
			// later field.
			pos = _buf.getInt();
			speedUpItemId = _buf.getLong();
			speedUpItemCount = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(pos);
			_buf.putLong(speedUpItemId);
			_buf.putInt(speedUpItemCount);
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
