/*
 * Encodes the reply to setting the current chat friend as a fixed 12-byte body: the 8-byte friend
 * ID, then the 4-byte errCode, behind order bytes 7 and 12. Reading uses the same field order as
 * writing. Swapping or adding a field means changing ReadUnzipBuf, PutUnzipBuf and both size
 * constants together.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p007_FriendOp
{
	/// <summary>
	/// 好友模块 
	/// 返回设置当前聊天好友的结果
	/// </summary>
	public class ZALSALIO_007_012_RetSetCurrentChatFriend : _IALProtocolStructure
	{
		private long fuid;						/** 当前正在聊天的好友ID */
		private int errCode;						/** 0为设置成功 -1为不是好友 */

		public ZALSALIO_007_012_RetSetCurrentChatFriend()
		{
			fuid = 0;
			errCode = 0;
		}

		//Getter and Setter Method
		public byte getMainOrder()
		{
			return 7;
		}

		public byte getSubOrder()
		{
			return 12;
		}

		public long getFuid()
		{
			return fuid;
		}

		public void setFuid(long _fuid)
		{
			this.fuid=_fuid;
		}

		public int getErrCode()
		{
			return errCode;
		}

		public void setErrCode(int _errCode)
		{
			this.errCode=_errCode;
		}

		//尺寸信息计算方法

		// Return the length of the instance occupied
		public int GetBufSize()
		{
			// 8 bytes for fuid plus 4 for errCode; the full packet adds 2 header bytes for 14.
			int nSize = 12;
			return nSize;
		}

		public int GetFullPackBufSize()
		{
			int nSize = 14;
			return nSize;
		}

		//反序列化方法
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// This order must match PutUnzipBuf: the long first, then the int.
			this.fuid = (_buf.getLong());
			this.errCode = (_buf.getInt());

		}

		//序列化方法
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(this.fuid);
			_buf.putInt(this.errCode);

		}

		/// <summary>
		/// 创建包含完整的包头的个体二进制包（包头字节（2） + 包体长度）
		/// </summary>
		public byte[] makeFullPackage()
		{
			// Allocates 14 bytes: the two order bytes followed by the 12-byte body.
			int nLengthNeeded = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			_buf.put((byte)7);
			_buf.put((byte)12);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}

		/// <summary>
		/// 将完整二进制放入指定协议字节缓存
		/// </summary>
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// A null target makes this a no-op.
			if (_recBuf == null)
				return;
			_recBuf.put((byte)7);
			_recBuf.put((byte)12);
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
			// Wraps the given bytes and parses them as a headerless body, so the array must begin
			// at fuid.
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
