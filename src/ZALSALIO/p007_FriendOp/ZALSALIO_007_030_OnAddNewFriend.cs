/*
 * Encodes the new-friend notification with the same field layout as the recent-game list entry,
 * behind order bytes 7 and 30. That layout is a length-prefixed Common_FriendBaseInfo, an online
 * flag byte, the last logout time and the state. GetBufSize must agree with what PutUnzipBuf
 * writes, because makeFullPackage allocates exactly that much plus two. ReadUnzipBuf uses the
 * written length prefix to step past the nested info.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p007_FriendOp
{
	/// <summary>
	/// 好友模块 
	/// 发送新增好友
	/// </summary>
	public class ZALSALIO_007_030_OnAddNewFriend : _IALProtocolStructure
	{
		private Common_FriendBaseInfo info;			/** 好友全部信息 */
		private bool isOnline;						/** 是否在线 */
		private int lastLogoutTime;					/** 上一次离线时间 */
		private int state;							/** 在线状态,0表示在线，1表示聊天中，2表示游戏中，参看StateEnum*/

		public ZALSALIO_007_030_OnAddNewFriend()
		{
			info = new Common_FriendBaseInfo();
			isOnline = false;
			lastLogoutTime = 0;
			state = 0;
		}

		//Getter and Setter Method
		public byte getMainOrder()
		{
			return 7;
		}

		public byte getSubOrder()
		{
			return 30;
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
			// 1 flag byte plus 4 + 4 for the two ints, then 4 for the prefix and the nested info's
			// size. A 30-byte info gives 43, or 45 with the header.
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
			// The prefix gives where the nested info ends, measured from just after the prefix
			// itself.
			int tempLen1 = _buf.getInt();
			int posEnd1 = _buf.getCurPos() + tempLen1;
			this.info.ReadUnzipBuf(_buf);
			// Jumping to that end keeps the following fields aligned even if the nested reader
			// stops early or runs past.
			_buf.setPosition(posEnd1);
			// Any non-zero byte reads as online.
			this.isOnline = ((_buf.get()) == (byte)0) ? false : true;
			this.lastLogoutTime = (_buf.getInt());
			this.state = (_buf.getInt());

		}

		//序列化方法
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The prefix is computed from info's own GetBufSize before its bytes are written.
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
			// Allocates 2 order bytes (7 and 30) plus the body from GetBufSize.
			int nLengthNeeded = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			_buf.put((byte)7);
			_buf.put((byte)30);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		/// <summary>
		/// 将完整二进制放入指定协议字节缓存
		/// </summary>
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// A null target is ignored with no error.
			if (_recBuf == null)
				return;
			_recBuf.put((byte)7);
			_recBuf.put((byte)30);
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
			// The array must start at the length prefix of info, not at the order bytes.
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
