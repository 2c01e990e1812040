/*
 * Builds and parses the order 15/5 message, which carries arenaType as one 4-byte int. Its layout
 * matches the other single-int arena messages here, so the sub order byte 5 is all that tells it
 * apart on the wire. makeFullPackage writes that byte after the main order byte 15 and before the
 * body.
 */
using PelneVia;

namespace OBLANOR.p015_EquitableArenaOp
{
	/// <summary>
	/// Order 15/5: join the arena matching of a type.
	/// </summary>
	public class OBLANOR_015_005_ReqJoinEquitableArenaMatch : _IALProtocolStructure
	{
		//竞技场类型(EWCGEquitableArenaType)
		private int arenaType;

		public OBLANOR_015_005_ReqJoinEquitableArenaMatch()
		{
			arenaType = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 15;
		}

		//副序号
		public byte getSubOrder()
		{
			return 5;
		}

		//竞技场类型(EWCGEquitableArenaType)
		public int getArenaType()
		{
			return arenaType;
		}
		public void setArenaType(int _arenaType)
		{
			arenaType = _arenaType;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// 4 for the int; GetFullPackBufSize adds 2, giving 6.
			size += 4;	//arenaType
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
			arenaType = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(arenaType);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// The buffer is sized exactly: 2 order bytes plus the 4-byte body.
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
				// A null buffer leaves the call with no effect.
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
