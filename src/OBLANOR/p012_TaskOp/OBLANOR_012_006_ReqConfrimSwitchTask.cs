/*
 * Packs and unpacks a reply about a task switch: the task instance id and a yes-or-no flag. The
 * body is the long id, then one byte for the flag: 8 + 1 = 9 bytes, or 11 with order bytes 12 and
 * 6. PutUnzipBuf and ReadUnzipBuf share that order; all other pack and parse methods call them.
 */
using PelneVia;

namespace OBLANOR.p012_TaskOp
{
	/// <summary>
	/// Order 12/6: accept or refuse the offered task switch.
	/// </summary>
	public class OBLANOR_012_006_ReqConfrimSwitchTask : _IALProtocolStructure
	{
		//任务实例id
		private long instanceId;
		//是否接受
		private bool isAccept;

		public OBLANOR_012_006_ReqConfrimSwitchTask()
		{
			instanceId = 0;
			// isAccept starts false, so a package built without setIsAccept carries flag byte 0.
			isAccept = false;
		}

		//主序号
		public byte getMainOrder()
		{
			return 12;
		}

		//副序号
		public byte getSubOrder()
		{
			return 6;
		}

		//任务实例id
		public long getInstanceId()
		{
			return instanceId;
		}
		public void setInstanceId(long _instanceId)
		{
			instanceId = _instanceId;
		}

		//是否接受
		public bool getIsAccept()
		{
			return isAccept;
		}
		public void setIsAccept(bool _isAccept)
		{
			isAccept = _isAccept;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			size += 8;	//instanceId
			// The bool takes one byte here, matching the single put and get below.
			size += 1;	//isAccept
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
			instanceId = _buf.getLong();
			// Any nonzero byte reads as true, so 1 and 2 both give true; only 0 gives false.
			isAccept = (_buf.get() != (byte)0);
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(instanceId);
			// Writes exactly 1 or 0, so a value written here reads back unchanged.
			_buf.put(isAccept ? (byte)1 : (byte)0);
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
