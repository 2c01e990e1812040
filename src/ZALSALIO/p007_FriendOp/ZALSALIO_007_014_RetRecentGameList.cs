/*
 * Defines a recent-game friend entry and the reply that carries a list of them, framing each
 * nested record with a 4-byte length prefix. An entry writes its Common_FriendBaseInfo behind a
 * length prefix, then the online flag, last logout time and state. The list writes a 2-byte count,
 * then each entry behind its own length prefix. Sizing, writing and reading walk the same nesting,
 * so the outer GetBufSize depends on every entry's GetBufSize. Each reader relies on the prefixes
 * to realign between records.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace ZALSALIO.p007_FriendOp
{
	/// <summary>
	/// 好友模块 
	/// 最近游戏过的好友条目
	/// </summary>
	public class ZALSALIO_007_014_Inner_RecentGameListItem : _IALProtocolStructure
	{
		private Common_FriendBaseInfo info;			/** 好友全部信息 */
		private bool isOnline;						/** 是否在线 */
		private int lastLogoutTime;					/** 上一次离线时间 */
		private int state;							/** 在线状态,0表示在线，1表示聊天中，2表示游戏中，参看StateEnum*/

		public ZALSALIO_007_014_Inner_RecentGameListItem()
		{
			info = new Common_FriendBaseInfo();
			isOnline = false;
			lastLogoutTime = 0;
			state = 0;
		}

		//Getter and Setter Method
		public byte getMainOrder()
		{
			// Both order values are 0 for the entry type, so makeFullPackage on an entry writes
			// two zero header bytes.
			return 0;
		}

		public byte getSubOrder()
		{
			return 0;
		}

		public Common_FriendBaseInfo getInfo()
		{
			return info;
		}

		public void setInfo(Common_FriendBaseInfo _info)
		{
			this.info=_info;
		}

		public bool getIsOnline()
		{
			return isOnline;
		}

		public void setIsOnline(bool _isOnline)
		{
			this.isOnline=_isOnline;
		}

		public int getLastLogoutTime()
		{
			return lastLogoutTime;
		}

		public void setLastLogoutTime(int _lastLogoutTime)
		{
			this.lastLogoutTime=_lastLogoutTime;
		}

		public int getState()
		{
			return state;
		}

		public void setState(int _state)
		{
			this.state=_state;
		}

		//尺寸信息计算方法

		// Return the length of the instance occupied
		public int GetBufSize()
		{
			// 9 covers the flag byte and the two 4-byte ints; the nested info adds its size plus a
			// 4-byte prefix. A 30-byte info gives 9+34=43.
			int nSize = 9;
			nSize += 4 + info.GetBufSize();
			return nSize;
		}

		public int GetFullPackBufSize()
		{
			int nSize = 11;
			nSize += 4 + info.GetBufSize();
			return nSize;
		}

		//反序列化方法
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// The nested info is read, after its length prefix, into the info object that already
			// exists rather than a new one.
			int tempLen1 = _buf.getInt();
			int posEnd1 = _buf.getCurPos() + tempLen1;
			this.info.ReadUnzipBuf(_buf);
			// Moves to the end the prefix declared, so the flag that follows is read from the
			// right offset whatever Common_FriendBaseInfo actually consumed.
			_buf.setPosition(posEnd1);
			// Any non-zero byte means online.
			this.isOnline = ((_buf.get()) == (byte)0) ? false : true;
			this.lastLogoutTime = (_buf.getInt());
			this.state = (_buf.getInt());

		}

		//序列化方法
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The prefix written is info's own GetBufSize, which the reader uses to locate the
			// flag after it.
			_buf.putInt(info.GetBufSize());
			info.PutUnzipBuf(_buf);
			_buf.put((byte)(this.isOnline?1:0)); 

			_buf.putInt(this.lastLogoutTime);
			_buf.putInt(this.state);

		}

		/// <summary>
		/// 创建包含完整的包头的个体二进制包（包头字节（2） + 包体长度）
		/// </summary>
		public byte[] makeFullPackage()
		{
			// Allocates the body plus two header bytes, both of which are 0 for an entry.
			int nLengthNeeded = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			_buf.put((byte)0);
			_buf.put((byte)0);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		/// <summary>
		/// 将完整二进制放入指定协议字节缓存
		/// </summary>
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
				return;
			_recBuf.put((byte)0);
			_recBuf.put((byte)0);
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

	/// <summary>
	/// 好友模块 
	/// 发送最近游戏过的好友
	/// </summary>
	public class ZALSALIO_007_014_RetRecentGameList : _IALProtocolStructure
	{
		private List<ZALSALIO_007_014_Inner_RecentGameListItem> friendList;		/** 最近游戏过的好友列表 */

		public ZALSALIO_007_014_RetRecentGameList()
		{
			friendList = new List<ZALSALIO_007_014_Inner_RecentGameListItem>();
		}

		//Getter and Setter Method
		public byte getMainOrder()
		{
			return 7;
		}

		public byte getSubOrder()
		{
			return 14;
		}

		public List<ZALSALIO_007_014_Inner_RecentGameListItem> getFriendList()
		{
			return friendList;
		}

		public void addFriendList(ZALSALIO_007_014_Inner_RecentGameListItem _friendList)
		{
			this.friendList.Add(_friendList);
		}

		//尺寸信息计算方法

		// Return the length of the instance occupied
		public int GetBufSize()
		{
			// The body holds only the 2-byte count and the entries, so an empty list still takes 2
			// bytes. One 43-byte entry gives 2+4+43=49.
			int nSize = 0;
			//friendList 最近游戏过的好友列表*
			nSize += 2;  //记录数组的长度
			for( int i = 0; i < friendList.Count; i ++ )
			{
				nSize += 4 + friendList[i].GetBufSize();
			}
			return nSize;
		}

		public int GetFullPackBufSize()
		{
			// Starts at 2 for the two order bytes, so the result is always GetBufSize plus 2.
			int nSize = 2;
			//friendList 最近游戏过的好友列表*
			nSize += 2;  //记录数组的长度
			for( int i = 0; i < friendList.Count; i ++ )
			{
				nSize += 4 + friendList[i].GetBufSize();
			}
			return nSize;
		}

		//反序列化方法
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// New entries are appended to friendList without clearing it first. A count of 0 or
			// less reads nothing further.
			short numfriendList = _buf.getShort(); //该成员得长度
			for (int i = 0; i < numfriendList; i++)
			{
				ZALSALIO_007_014_Inner_RecentGameListItem newObject = new ZALSALIO_007_014_Inner_RecentGameListItem();
				int tempLen = _buf.getInt();
				int posEnd = _buf.getCurPos() + tempLen;
				newObject.ReadUnzipBuf(_buf);
				// Realigns to the entry's declared end before reading the next prefix.
				_buf.setPosition(posEnd);
				this.friendList.Add(newObject);
			}

		}

		//序列化方法
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The count is stored as a 16-bit short.
			_buf.putShort((short)friendList.Count); //记录数组的长度
			for (int i = 0; i < friendList.Count; i++)
			{
				// Each entry's prefix is its GetBufSize, which must match what its PutUnzipBuf
				// writes.
				_buf.putInt(friendList[i].GetBufSize());
				friendList[i].PutUnzipBuf(_buf);
			}

		}

		/// <summary>
		/// 创建包含完整的包头的个体二进制包（包头字节（2） + 包体长度）
		/// </summary>
		public byte[] makeFullPackage()
		{
			// Order bytes 7 and 14 followed by the body; for an empty list that is 4 bytes.
			int nLengthNeeded = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			_buf.put((byte)7);
			_buf.put((byte)14);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		/// <summary>
		/// 将完整二进制放入指定协议字节缓存
		/// </summary>
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// A null target is ignored silently.
			if (_recBuf == null)
				return;
			_recBuf.put((byte)7);
			_recBuf.put((byte)14);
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
			// Parses a headerless body into this instance, adding to any entries already present.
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
