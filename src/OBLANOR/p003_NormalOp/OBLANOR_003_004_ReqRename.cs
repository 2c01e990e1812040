/*
 * Builds and parses the order 3/4 message, whose body is one string holding the new name.
 * GetBufSize takes the string's size from ALProtocolCommon.GetStringBufSize, and makeFullPackage
 * and makePackage allocate from it. That size has to match what putString writes.
 */
using PelneVia;

namespace OBLANOR.p003_NormalOp
{
	/// <summary>
	/// Order 3/4: rename the player.
	/// </summary>
	public class OBLANOR_003_004_ReqRename : _IALProtocolStructure
	{
		//新名字
		private string newName;

		public OBLANOR_003_004_ReqRename()
		{
			// The name starts as string.Empty rather than null, so sizing and writing have a
			// string before setNewName is called.
			newName = string.Empty;
		}

		//主序号
		public byte getMainOrder()
		{
			return 3;
		}

		//副序号
		public byte getSubOrder()
		{
			return 4;
		}

		//新名字
		public string getNewName()
		{
			return newName;
		}
		public void setNewName(string _newName)
		{
			newName = _newName;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// The whole body is the encoded size that GetStringBufSize reports for the name, and
			// the full package adds 2 bytes for the order bytes.
			size += ALProtocolCommon.GetStringBufSize(newName);	//newName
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
			// getString reads what putString wrote, with no other fields around it.
			newName = _buf.getString();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putString(newName);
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
				// A null buffer is ignored and nothing is written.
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
