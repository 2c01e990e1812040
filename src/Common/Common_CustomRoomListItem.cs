/*
 * Describes one entry of the custom room list and converts it to and from the protocol's byte
 * layout. Fourteen fields are written and read in one fixed order: 8-byte longs, 4-byte ints,
 * single bool bytes and one string, hostName, whose size ALProtocolCommon.GetStringBufSize
 * supplies, so the body size varies with the name. matchType and roomState travel as plain ints,
 * not as enum values. makeFullPackage adds two order bytes before the body, while makePackage and
 * readPackage handle the body alone.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// One entry of the custom room list.
	/// </summary>
	public class Common_CustomRoomListItem : _IALProtocolStructure
	{
		//房间id
		private long roomId;
		//是否需要密码
		private bool isNeedPassord;
		//最低段位
		private int minGrade;
		//比赛类型(EWCGCustomMatchType)
		private int matchType;
		//房间状态(EWCGCustomRoomState)
		private int roomState;
		//房主uid
		private long hostUid;
		//房主名称
		private string hostName;
		//最大参战人数
		private int maxFightNum;
		//当前参战人数
		private int curFightNum;
		//最大观战人数
		private int maxObNum;
		//当前观战人数
		private int curObNum;
		//是否可观战
		private bool isCanOb;
		//是否对等模式
		private bool isEquit;
		//地图副本id
		private long dungeonId;

		public Common_CustomRoomListItem()
		{
			roomId = 0;
			isNeedPassord = false;
			minGrade = 0;
			matchType = 0;
			roomState = 0;
			hostUid = 0;
			// A fresh item starts with an empty host name, not null.
			hostName = string.Empty;
			maxFightNum = 0;
			curFightNum = 0;
			maxObNum = 0;
			curObNum = 0;
			isCanOb = false;
			isEquit = false;
			dungeonId = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			// Both order bytes are zero for this structure.
			return 0;
		}

		//房间id
		public long getRoomId()
		{
			return roomId;
		}
		public void setRoomId(long _roomId)
		{
			roomId = _roomId;
		}

		//是否需要密码
		public bool getIsNeedPassord()
		{
			return isNeedPassord;
		}
		public void setIsNeedPassord(bool _isNeedPassord)
		{
			isNeedPassord = _isNeedPassord;
		}

		//最低段位
		public int getMinGrade()
		{
			return minGrade;
		}
		public void setMinGrade(int _minGrade)
		{
			minGrade = _minGrade;
		}

		//比赛类型(EWCGCustomMatchType)
		public int getMatchType()
		{
			return matchType;
		}
		public void setMatchType(int _matchType)
		{
			// Stores whatever int is given; nothing here checks it against a match type.
			matchType = _matchType;
		}

		//房间状态(EWCGCustomRoomState)
		public int getRoomState()
		{
			return roomState;
		}
		public void setRoomState(int _roomState)
		{
			roomState = _roomState;
		}

		//房主uid
		public long getHostUid()
		{
			return hostUid;
		}
		public void setHostUid(long _hostUid)
		{
			hostUid = _hostUid;
		}

		//房主名称
		public string getHostName()
		{
			return hostName;
		}
		public void setHostName(string _hostName)
		{
			// Changing the name changes what GetBufSize returns and so the size of every package
			// built afterwards.
			hostName = _hostName;
		}

		//最大参战人数
		public int getMaxFightNum()
		{
			return maxFightNum;
		}
		public void setMaxFightNum(int _maxFightNum)
		{
			maxFightNum = _maxFightNum;
		}

		//当前参战人数
		public int getCurFightNum()
		{
			return curFightNum;
		}
		public void setCurFightNum(int _curFightNum)
		{
			curFightNum = _curFightNum;
		}

		//最大观战人数
		public int getMaxObNum()
		{
			return maxObNum;
		}
		public void setMaxObNum(int _maxObNum)
		{
			maxObNum = _maxObNum;
		}

		//当前观战人数
		public int getCurObNum()
		{
			return curObNum;
		}
		public void setCurObNum(int _curObNum)
		{
			curObNum = _curObNum;
		}

		//是否可观战
		public bool getIsCanOb()
		{
			return isCanOb;
		}
		public void setIsCanOb(bool _isCanOb)
		{
			isCanOb = _isCanOb;
		}

		//是否对等模式
		public bool getIsEquit()
		{
			return isEquit;
		}
		public void setIsEquit(bool _isEquit)
		{
			isEquit = _isEquit;
		}

		//地图副本id
		public long getDungeonId()
		{
			return dungeonId;
		}
		public void setDungeonId(long _dungeonId)
		{
			dungeonId = _dungeonId;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// The fixed-width fields add up to 55 bytes; the total is 55 plus whatever
			// GetStringBufSize returns for hostName.
			size += 8;	//roomId
			size += 1;	//isNeedPassord
			size += 4;	//minGrade
			size += 4;	//matchType
			size += 4;	//roomState
			size += 8;	//hostUid
			size += ALProtocolCommon.GetStringBufSize(hostName);	//hostName
			size += 4;	//maxFightNum
			size += 4;	//curFightNum
			size += 4;	//maxObNum
			size += 4;	//curObNum
			size += 1;	//isCanOb
			size += 1;	//isEquit
			size += 8;	//dungeonId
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
			roomId = _buf.getLong();
			isNeedPassord = (_buf.get() != (byte)0);
			minGrade = _buf.getInt();
			matchType = _buf.getInt();
			roomState = _buf.getInt();
			hostUid = _buf.getLong();
			// The string sits between hostUid and maxFightNum, so its encoded length decides where
			// every later field starts.
			hostName = _buf.getString();
			maxFightNum = _buf.getInt();
			curFightNum = _buf.getInt();
			maxObNum = _buf.getInt();
			curObNum = _buf.getInt();
			isCanOb = (_buf.get() != (byte)0);
			isEquit = (_buf.get() != (byte)0);
			// dungeonId is the last field; nothing after it is read.
			dungeonId = _buf.getLong();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(roomId);
			// true is written as byte 1 and false as 0; the reader accepts any nonzero byte as
			// true.
			_buf.put(isNeedPassord ? (byte)1 : (byte)0);
			_buf.putInt(minGrade);
			_buf.putInt(matchType);
			_buf.putInt(roomState);
			_buf.putLong(hostUid);
			_buf.putString(hostName);
			_buf.putInt(maxFightNum);
			_buf.putInt(curFightNum);
			_buf.putInt(maxObNum);
			_buf.putInt(curObNum);
			_buf.put(isCanOb ? (byte)1 : (byte)0);
			_buf.put(isEquit ? (byte)1 : (byte)0);
			_buf.putLong(dungeonId);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// Sized as GetBufSize() + 2, matching GetFullPackBufSize, with the current hostName
			// counted in.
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
				// A null target is skipped silently.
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
			// Takes the body only, starting at roomId; the two order bytes of a full package must
			// not be passed in.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
