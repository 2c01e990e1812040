/*
 * Packs and unpacks a request naming one task instance by a long id, with order bytes 12 and 5.
 * The body is that single long, 8 bytes, so a full package is 10 bytes. PutUnzipBuf and
 * ReadUnzipBuf hold the only body logic, and the other methods call them.
 */
using PelneVia;

namespace OBLANOR.p012_TaskOp
{
	/// <summary>
	/// Order 12/5: ask to switch one task.
	/// </summary>
	public class OBLANOR_012_005_ReqSwitchTask : _IALProtocolStructure
	{
		//任务实例id
		private long instanceId;

		public OBLANOR_012_005_ReqSwitchTask()
		{
			// instanceId starts at 0, which is the value sent if setInstanceId is never called.
			instanceId = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 12;
		}

		//副序号
		public byte getSubOrder()
		{
			return 5;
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

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			size += 8;	//instanceId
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
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(instanceId);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// 2 order bytes + 8 body bytes = 10-byte buffer.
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
		/// The id is read first thing, so the buffer must already be past the two order bytes.
		/// </summary>
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
