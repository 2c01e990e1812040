using PelneVia;

namespace Common
{
	/// <summary>
	/// Map position in whole map units (x and z), as battle records carry it.
	/// </summary>
	public class Common_MapPos : _IALProtocolStructure
	{
		//x坐标
		private int x;
		//z坐标
		private int z;

		/// <summary>
		/// Both coordinates default to 0.
		/// </summary>
		public Common_MapPos()
		{
			x = 0;
			z = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			return 0;
		}

		//x坐标
		public int getX()
		{
			return x;
		}
		public void setX(int _x)
		{
			x = _x;
		}

		//z坐标
		public int getZ()
		{
			return z;
		}
		public void setZ(int _z)
		{
			z = _z;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Always 8 bytes, two 4-byte ints with x before z, or 10 bytes with the two order
			// bytes.
			int size = 0;
			size += 4;	//x
			size += 4;	//z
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
			// The order x then z must match PutUnzipBuf. The values are whole numbers with no
			// fractional part and no height component.
			x = _buf.getInt();
			z = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(x);
			_buf.putInt(z);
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
