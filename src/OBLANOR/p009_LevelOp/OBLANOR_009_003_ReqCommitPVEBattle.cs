/*
 * Encodes and decodes the order 9/3 request, which carries a level id, a time value and a result
 * value. The body holds levelId as a long, then useTime and res as ints. PutUnzipBuf and
 * ReadUnzipBuf use that same fixed order. Full packages put the order bytes 9 and 3 in front, and
 * parsing expects the body alone.
 */
using PelneVia;

namespace OBLANOR.p009_LevelOp
{
	/// <summary>
	/// Order 9/3: commit a PVE battle result.
	/// </summary>
	public class OBLANOR_009_003_ReqCommitPVEBattle : _IALProtocolStructure
	{
		//关卡id
		private long levelId;
		//用时
		private int useTime;
		//战斗结果
		private int res;

		public OBLANOR_009_003_ReqCommitPVEBattle()
		{
			levelId = 0;
			useTime = 0;
			res = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 9;
		}

		//副序号
		public byte getSubOrder()
		{
			return 3;
		}

		//关卡id
		public long getLevelId()
		{
			return levelId;
		}
		public void setLevelId(long _levelId)
		{
			levelId = _levelId;
		}

		//用时
		public int getUseTime()
		{
			return useTime;
		}
		public void setUseTime(int _useTime)
		{
			useTime = _useTime;
		}

		//战斗结果
		public int getRes()
		{
			return res;
		}
		public void setRes(int _res)
		{
			res = _res;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// 8 + 4 + 4 = 16 body bytes, so the full package is 18.
			size += 8;	//levelId
			size += 4;	//useTime
			size += 4;	//res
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
			// Reading must follow the write order exactly; swapping useTime and res would quietly
			// swap their values, since both are ints.
			levelId = _buf.getLong();
			useTime = _buf.getInt();
			res = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(levelId);
			_buf.putInt(useTime);
			_buf.putInt(res);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// That makes 18 bytes: two order bytes, 8 for levelId, and 4 each for useTime and res.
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
