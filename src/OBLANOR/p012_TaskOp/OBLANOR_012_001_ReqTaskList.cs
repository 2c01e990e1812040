/*
 * Builds the request with order bytes 12 and 1 and an empty body. With no fields, GetBufSize is 0,
 * PutUnzipBuf and ReadUnzipBuf do nothing, and makeFullPackage returns just the two order bytes.
 */
using PelneVia;

namespace OBLANOR.p012_TaskOp
{
	/// <summary>
	/// Order 12/1: ask for the task list. No fields.
	/// </summary>
	public class OBLANOR_012_001_ReqTaskList : _IALProtocolStructure
	{
		public OBLANOR_012_001_ReqTaskList()
		{
		}

		//主序号
		public byte getMainOrder()
		{
			return 12;
		}

		//副序号
		public byte getSubOrder()
		{
			return 1;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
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
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// Size is 0 + 2, so the buffer holds only the main order 12 and the sub order 1.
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
			// The body is empty, so this allocates a zero-length buffer and writes nothing into
			// it.
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			// Parsing reads nothing, so the contents of the array are never looked at.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
