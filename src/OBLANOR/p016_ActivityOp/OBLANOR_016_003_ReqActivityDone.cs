/*
 * Builds and parses the request with main order 16 and sub order 3, whose body carries an activity
 * id, a step and a done count. The body is a fixed 16 bytes: the 8-byte id, then two 4-byte ints.
 * PutUnzipBuf and ReadUnzipBuf must keep that same order for writer and reader to agree. The
 * package builders put the main and sub order bytes in front, giving an 18-byte full package.
 */
using PelneVia;

namespace OBLANOR.p016_ActivityOp
{
	/// <summary>
	/// Order 16/3: report an activity step as done.
	/// </summary>
	public class OBLANOR_016_003_ReqActivityDone : _IALProtocolStructure
	{
		//活动id
		private long activityId;
		//阶段
		private int step;
		//完成次数
		private int doneTime;

		public OBLANOR_016_003_ReqActivityDone()
		{
			// All three fields are 0 until set, and an unset request sends them as zeros.
			activityId = 0;
			step = 0;
			doneTime = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 16;
		}

		//副序号
		public byte getSubOrder()
		{
			return 3;
		}

		//活动id
		public long getActivityId()
		{
			return activityId;
		}
		public void setActivityId(long _activityId)
		{
			activityId = _activityId;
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

		//完成次数
		public int getDoneTime()
		{
			return doneTime;
		}
		public void setDoneTime(int _doneTime)
		{
			doneTime = _doneTime;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// 8 + 4 + 4 = 16 bytes, no matter what values are held.
			size += 8;	//activityId
			size += 4;	//step
			size += 4;	//doneTime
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
			// Fields are read in the order they are written: long, int, int. Changing the order in
			// only one of the two methods shifts every later field.
			activityId = _buf.getLong();
			step = _buf.getInt();
			doneTime = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(activityId);
			_buf.putInt(step);
			_buf.putInt(doneTime);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// The capacity is 16 + 2 = 18 bytes.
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
			// A null target is skipped without error, and nothing is written.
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
			// The array must start at the activity id, with the order bytes already removed.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
