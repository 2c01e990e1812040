/*
 * Packs and unpacks the request that casts a team skill at a map point given by x and y. The body
 * order is clientOpSerialize, skillId, x, y in both PutUnzipBuf and ReadUnzipBuf, and all build
 * and parse methods route through those two. GetBufSize counts 8 bytes per long and 4 per int,
 * giving 8 + 8 + 4 + 4 = 24 body bytes, or 26 with the order bytes.
 */
using PelneVia;

namespace OBLANOR.p010_BattleOp
{
	/// <summary>
	/// Order 10/26: cast a team skill on a map position.
	/// </summary>
	public class OBLANOR_010_026_UseTeamSkillToPos : _IALProtocolStructure
	{
		//客户端操作序列号
		private long clientOpSerialize;
		//技能id
		private long skillId;
		//目标x
		private int x;
		//目标y
		private int y;

		public OBLANOR_010_026_UseTeamSkillToPos()
		{
			clientOpSerialize = 0;
			skillId = 0;
			x = 0;
			y = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 10;
		}

		//副序号
		public byte getSubOrder()
		{
			return 26;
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

		//技能id
		public long getSkillId()
		{
			return skillId;
		}
		public void setSkillId(long _skillId)
		{
			skillId = _skillId;
		}

		//目标x
		public int getX()
		{
			return x;
		}
		public void setX(int _x)
		{
			x = _x;
		}

		//目标y
		public int getY()
		{
			return y;
		}
		public void setY(int _y)
		{
			y = _y;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			size += 8;	//clientOpSerialize
			size += 8;	//skillId
			size += 4;	//x
			size += 4;	//y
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
			skillId = _buf.getLong();
			// x and y are read as ints right after the two longs; their order here and in
			// PutUnzipBuf must change together, or the point comes back with x and y swapped.
			x = _buf.getInt();
			y = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientOpSerialize);
			_buf.putLong(skillId);
			_buf.putInt(x);
			_buf.putInt(y);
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
			// With no buffer to write into, the method returns without throwing, so the caller
			// gets no sign that nothing was written.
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
			// The byte array is wrapped as it is, so it must hold only the body; a full package
			// would have its order bytes read as the start of clientOpSerialize.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
