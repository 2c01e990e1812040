/*
 * Builds and parses the request with main order 16 and sub order 13, whose body is an 8-byte
 * achievement id followed by a 4-byte step. That is 12 bytes of body, or 14 with the two order
 * bytes that the package builders put first. PutUnzipBuf and ReadUnzipBuf must handle the long
 * before the int for both sides to agree.
 */
using PelneVia;

namespace OBLANOR.p016_ActivityOp
{
	/// <summary>
	/// Order 16/13: report an achievement step as done.
	/// </summary>
	public class OBLANOR_016_013_ReqAchieveDone : _IALProtocolStructure
	{
		//成就id
		private long achieveId;
		//阶段
		private int step;

		public OBLANOR_016_013_ReqAchieveDone()
		{
			// Both fields start at 0, so an unset request sends zeros.
			achieveId = 0;
			step = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 16;
		}

		//副序号
		public byte getSubOrder()
		{
			return 13;
		}

		//成就id
		public long getAchieveId()
		{
			return achieveId;
		}
		public void setAchieveId(long _achieveId)
		{
			achieveId = _achieveId;
		}

		//阶段
		public int getStep()
		{
			return step;
		}
		public void setStep(int _step)
		{
			step = _step;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// 8 + 4 = 12 bytes, fixed whatever values are held.
			size += 8;	//achieveId
			size += 4;	//step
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
			// The long comes before the int, matching PutUnzipBuf. Swapping the order in only one
			// method misreads both fields.
			achieveId = _buf.getLong();
			step = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(achieveId);
			_buf.putInt(step);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// The capacity is 12 + 2 = 14 bytes.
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
			// A null target is ignored, and nothing is written.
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
			// The array must start at the achievement id; order bytes are not expected.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
