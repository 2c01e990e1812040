/*
 * Builds and parses the order 2/50 message, whose body is a single editing flag byte.
 * makeFullPackage writes the order bytes 2 and 50 and then the flag. makePackage writes the flag
 * alone, and readPackage reads it back from a body with no order bytes.
 */
using PelneVia;

namespace OBLANOR.p002_MatchOp
{
	/// <summary>
	/// Order 2/50: tells the server the player opened or closed lineup editing while confirming.
	/// </summary>
	public class OBLANOR_002_050_NotifyEditStateChangedOnConfirming : _IALProtocolStructure
	{
		//是否正在编辑
		private bool isEditing;

		public OBLANOR_002_050_NotifyEditStateChangedOnConfirming()
		{
			isEditing = false;
		}

		//主序号
		public byte getMainOrder()
		{
			return 2;
		}

		//副序号
		public byte getSubOrder()
		{
			return 50;
		}

		//是否正在编辑
		public bool getIsEditing()
		{
			return isEditing;
		}
		public void setIsEditing(bool _isEditing)
		{
			isEditing = _isEditing;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// The flag takes one byte, so the full package is 3 bytes.
			size += 1;	//isEditing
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
			// Any nonzero byte means editing, and only 0 means not editing.
			isEditing = (_buf.get() != (byte)0);
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// True is written as 1 and false as 0.
			_buf.put(isEditing ? (byte)1 : (byte)0);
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
				// A null buffer is ignored without writing.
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
