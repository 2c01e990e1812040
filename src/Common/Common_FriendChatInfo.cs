/*
 * Carries one chat record with a friend and encodes it for the protocol. Six fields are written
 * and read in a fixed order, and only content varies in size, so GetBufSize depends on the message
 * text. makeFullPackage puts two order bytes before the body, while makePackage and readPackage
 * handle the body without them.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// One chat record with a friend.
	/// </summary>
	public class Common_FriendChatInfo : _IALProtocolStructure
	{
		//记录id
		private long id;
		//好友uid
		private long fuid;
		//发送方(EWCGFriendChatSender)
		private int type;
		//消息类型(EWCGChatMsgType)
		private int msgType;
		//内容
		private string content;
		//聊天时间(秒)
		private int chatTime;

		public Common_FriendChatInfo()
		{
			id = 0;
			fuid = 0;
			type = 0;
			msgType = 0;
			// content starts empty, not null.
			content = string.Empty;
			chatTime = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			// Both order bytes are zero.
			return 0;
		}

		//记录id
		public long getId()
		{
			return id;
		}
		public void setId(long _id)
		{
			id = _id;
		}

		//好友uid
		public long getFuid()
		{
			return fuid;
		}
		public void setFuid(long _fuid)
		{
			fuid = _fuid;
		}

		//发送方(EWCGFriendChatSender)
		public int getType()
		{
			return type;
		}
		public void setType(int _type)
		{
			// type and msgType are plain ints on the wire and are stored without any check.
			type = _type;
		}

		//消息类型(EWCGChatMsgType)
		public int getMsgType()
		{
			return msgType;
		}
		public void setMsgType(int _msgType)
		{
			msgType = _msgType;
		}

		//内容
		public string getContent()
		{
			return content;
		}
		public void setContent(string _content)
		{
			content = _content;
		}

		//聊天时间(秒)
		public int getChatTime()
		{
			return chatTime;
		}
		public void setChatTime(int _chatTime)
		{
			chatTime = _chatTime;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// The fixed fields come to 28 bytes (8 + 8 + 4 + 4 + 4); content adds whatever
			// GetStringBufSize returns for it.
			size += 8;	//id
			size += 8;	//fuid
			size += 4;	//type
			size += 4;	//msgType
			size += ALProtocolCommon.GetStringBufSize(content);	//content
			size += 4;	//chatTime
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
			id = _buf.getLong();
			fuid = _buf.getLong();
			type = _buf.getInt();
			msgType = _buf.getInt();
			// content is read before chatTime, so chatTime's position depends on the decoded
			// string length.
			content = _buf.getString();
			chatTime = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(id);
			_buf.putLong(fuid);
			_buf.putInt(type);
			_buf.putInt(msgType);
			_buf.putString(content);
			_buf.putInt(chatTime);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// Sized as GetBufSize() + 2 from the current content.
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
				// A null buffer is left alone.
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
			// Needs the body alone, beginning with id.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
