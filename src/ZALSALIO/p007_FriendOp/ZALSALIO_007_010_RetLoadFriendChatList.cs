/*
 * Serializes and parses the reply that carries one friend's ID followed by a list of chat records,
 * each record preceded by its own 4-byte length. GetBufSize sizes the body and PutUnzipBuf writes
 * it. makeFullPackage puts the order bytes 7 and 10 in front. ReadUnzipBuf reads the fields in the
 * same order PutUnzipBuf writes them, so the two must change together.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace ZALSALIO.p007_FriendOp
{
	/// <summary>
	/// 好友模块 
	/// 发送好友聊天记录
	/// </summary>
	public class ZALSALIO_007_010_RetLoadFriendChatList : _IALProtocolStructure
	{
		private long fuid;						/** 好友ID */
		private List<Common_FriendChatInfo> chatList;			/** 好友聊天记录列表 */

		public ZALSALIO_007_010_RetLoadFriendChatList()
		{
			fuid = 0;
			chatList = new List<Common_FriendChatInfo>();
		}

		//Getter and Setter Method
		public byte getMainOrder()
		{
			return 7;
		}

		public byte getSubOrder()
		{
			return 10;
		}

		public long getFuid()
		{
			return fuid;
		}

		public void setFuid(long _fuid)
		{
			this.fuid=_fuid;
		}

		public List<Common_FriendChatInfo> getChatList()
		{
			return chatList;
		}

		public void addChatList(Common_FriendChatInfo _chatList)
		{
			this.chatList.Add(_chatList);
		}

		//尺寸信息计算方法

		// Return the length of the instance occupied
		public int GetBufSize()
		{
			// Body size is 8 bytes for fuid, 2 for the record count, then each record's 4-byte
			// length prefix plus its own size. Two 20-byte records give 8+2+24+24=58, and
			// GetFullPackBufSize then gives 60.
			int nSize = 8;
			//chatList 好友聊天记录列表*
			nSize += 2;  //记录数组的长度
			for( int i = 0; i < chatList.Count; i ++ )
			{
				nSize += 4 + chatList[i].GetBufSize();
			}
			return nSize;
		}

		public int GetFullPackBufSize()
		{
			int nSize = 10;
			//chatList 好友聊天记录列表*
			nSize += 2;  //记录数组的长度
			for( int i = 0; i < chatList.Count; i ++ )
			{
				nSize += 4 + chatList[i].GetBufSize();
			}
			return nSize;
		}

		//反序列化方法
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			this.fuid = (_buf.getLong());
			// Records are appended to whatever chatList already holds, so reading into a reused
			// instance keeps the earlier entries. A count of zero or below reads nothing more.
			short numchatList = _buf.getShort(); //该成员得长度
			for (int i = 0; i < numchatList; i++)
			{
				Common_FriendChatInfo newObject = new Common_FriendChatInfo();
				int tempLen = _buf.getInt();
				int posEnd = _buf.getCurPos() + tempLen;
				newObject.ReadUnzipBuf(_buf);
				// Jumping to the end the length prefix declares keeps the cursor aligned for the
				// next record, even if Common_FriendChatInfo reads fewer or more bytes than were
				// written.
				_buf.setPosition(posEnd);
				this.chatList.Add(newObject);
			}

		}

		//序列化方法
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(this.fuid);
			_buf.putShort((short)chatList.Count); //记录数组的长度
			for (int i = 0; i < chatList.Count; i++)
			{
				// The prefix must equal the bytes PutUnzipBuf then writes for this record, because
				// the reader uses it to find the next one.
				_buf.putInt(chatList[i].GetBufSize());
				chatList[i].PutUnzipBuf(_buf);
			}

		}

		/// <summary>
		/// 创建包含完整的包头的个体二进制包（包头字节（2） + 包体长度）
		/// </summary>
		public byte[] makeFullPackage()
		{
			// Allocates exactly the two order bytes plus the body, so PutUnzipBuf must write no
			// more than GetBufSize reports.
			int nLengthNeeded = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			_buf.put((byte)7);
			_buf.put((byte)10);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		/// <summary>
		/// 将完整二进制放入指定协议字节缓存
		/// </summary>
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// A null target makes the call a no-op, with no error reported.
			if (_recBuf == null)
				return;
			_recBuf.put((byte)7);
			_recBuf.put((byte)10);
			PutUnzipBuf(_recBuf);
		}

		/// <summary>
		/// 创建不包括包头的个体二进制包（仅仅是指结果对象的属性序列化结果）
		/// </summary>
		public byte[] makePackage()
		{
			int nLengthNeeded = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		/// <summary>
		/// 读取不包含包头的个体二进制包（仅仅是指结果对象的属性序列化结果）
		/// </summary>
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf packBuf = new ALProtocolBuf(_buf);
			this.ReadUnzipBuf(packBuf);
		}
		
		/// <summary>
		/// 读取不包含包头的个体二进制包（仅仅是指结果对象的属性序列化结果）
		/// </summary>
		public void readPackage(ALProtocolBuf _buf)
		{
			this.ReadUnzipBuf(_buf);
		}
	}
}
