/*
 * Describes a map marker as an x and z position plus an int marker type, and turns it into bytes
 * and back. The body goes clientOpSerialize, posX, posZ, remarkType, in the same order in
 * PutUnzipBuf and ReadUnzipBuf. The other pack and parse methods only wrap those two. GetBufSize
 * counts 8 for the long and 4 for each int: 8 + 4 + 4 + 4 = 20 body bytes, 22 with the order bytes
 * 10 and 29.
 */
using PelneVia;

namespace OBLANOR.p010_BattleOp
{
	/// <summary>
	/// Order 10/29: put a remark on the map.
	/// </summary>
	public class OBLANOR_010_029_MapRemark : _IALProtocolStructure
	{
		//客户端操作序列号
		private long clientOpSerialize;
		//位置x
		private int posX;
		//位置z
		private int posZ;
		//标记类型(EWCGMapRemark)
		private int remarkType;

		public OBLANOR_010_029_MapRemark()
		{
			clientOpSerialize = 0;
			posX = 0;
			posZ = 0;
			remarkType = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 10;
		}

		//副序号
		public byte getSubOrder()
		{
			return 29;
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

		//位置x
		public int getPosX()
		{
			return posX;
		}
		public void setPosX(int _posX)
		{
			posX = _posX;
		}

		//位置z
		public int getPosZ()
		{
			return posZ;
		}
		public void setPosZ(int _posZ)
		{
			posZ = _posZ;
		}

		//标记类型(EWCGMapRemark)
		public int getRemarkType()
		{
			return remarkType;
		}
		public void setRemarkType(int _remarkType)
		{
			remarkType = _remarkType;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Each addend follows a field's type, so changing remarkType to a long would need 8
			// here together with getLong and putLong below, or the body length and the read
			// offsets drift apart.
			int size = 0;
			size += 8;	//clientOpSerialize
			size += 4;	//posX
			size += 4;	//posZ
			size += 4;	//remarkType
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
			clientOpSerialize = _buf.getLong();
			// The second coordinate is posZ, not a y value; it is read right after posX and before
			// remarkType.
			posX = _buf.getInt();
			posZ = _buf.getInt();
			remarkType = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientOpSerialize);
			_buf.putInt(posX);
			_buf.putInt(posZ);
			_buf.putInt(remarkType);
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
		/// The first getLong runs straight away, so the buffer must already sit at the body, after
		/// the two order bytes.
		/// </summary>
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
