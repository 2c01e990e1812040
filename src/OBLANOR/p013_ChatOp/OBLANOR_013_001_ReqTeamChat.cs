/*
 * Packs and unpacks a team chat message made of two ints, location and type, and a text string.
 * The body order is location, type, text in both PutUnzipBuf and ReadUnzipBuf, and the other pack
 * and parse methods route through those two. Because the text has variable length, GetBufSize asks
 * ALProtocolCommon.GetStringBufSize for its share, so the body is 8 bytes plus that figure.
 */
using PelneVia;

namespace OBLANOR.p013_ChatOp
{
	/// <summary>
	/// Order 13/1: send a team chat line. The fixed fields come first and the text last.
	/// </summary>
	public class OBLANOR_013_001_ReqTeamChat : _IALProtocolStructure
	{
		//聊天界面位置(EWCGChatUIView)
		private int location;
		//聊天类型
		private int type;
		//聊天内容
		private string text;

		public OBLANOR_013_001_ReqTeamChat()
		{
			location = 0;
			type = 0;
			// text starts as the empty string rather than null, so the size and write steps get a
			// non-null string even before setText is called.
			text = string.Empty;
		}

		//主序号
		public byte getMainOrder()
		{
			return 13;
		}

		//副序号
		public byte getSubOrder()
		{
			return 1;
		}

		//聊天界面位置(EWCGChatUIView)
		public int getLocation()
		{
			return location;
		}
		public void setLocation(int _location)
		{
			location = _location;
		}

		//聊天类型
		public int getType()
		{
			return type;
		}
		public void setType(int _type)
		{
			type = _type;
		}

		//聊天内容
		public string getText()
		{
			return text;
		}
		public void setText(string _text)
		{
			text = _text;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			size += 4;	//location
			size += 4;	//type
			// This must give the same byte count that putString writes for the same text, or the
			// buffer allocated in makeFullPackage and makePackage will not match the data put into
			// it.
			size += ALProtocolCommon.GetStringBufSize(text);	//text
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
			location = _buf.getInt();
			type = _buf.getInt();
			// The string comes last, so the two fixed ints sit at body offsets 0 and 4, ahead of
			// the variable-length part.
			text = _buf.getString();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(location);
			_buf.putInt(type);
			_buf.putString(text);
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
