/*
 * Carries a single int result code for the friend-chat send reply, encoded as a 4-byte body behind
 * the order bytes 7 and 11. PutUnzipBuf and ReadUnzipBuf mirror each other. The size methods are
 * constants that must track the one field.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p007_FriendOp
{
	/// <summary>
	/// 好友模块 
	/// 返回好友聊天发送结果
	/// </summary>
	public class ZALSALIO_007_011_RetSendFriendChat : _IALProtocolStructure
	{
		private int errCode;						/** 0为成功发送 -1表示对方不是好友 -2表示达到每日发言上限 -3表示达到23:00到7:00特定时间段的发言上限 -4表示已经达到5s内的发言上限 -5表示说的话有敏感词汇屏蔽 */

		public ZALSALIO_007_011_RetSendFriendChat()
		{
			errCode = 0;
		}

		//Getter and Setter Method
		public byte getMainOrder()
		{
			return 7;
		}

		public byte getSubOrder()
		{
			return 11;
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
			// The body is only the 4-byte errCode. GetFullPackBufSize adds the 2 order bytes to
			// give 6.
			int nSize = 4;
			return nSize;
		}

		public int GetFullPackBufSize()
		{
			int nSize = 6;
			return nSize;
		}

		//反序列化方法
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Any int is accepted here; the value is not checked against the listed codes.
			this.errCode = (_buf.getInt());

		}

		//序列化方法
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(this.errCode);

		}

		/// <summary>
		/// 创建包含完整的包头的个体二进制包（包头字节（2） + 包体长度）
		/// </summary>
		public byte[] makeFullPackage()
		{
			// Allocates 4 + 2 = 6 bytes: order byte 7, order byte 11, then errCode.
			int nLengthNeeded = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			_buf.put((byte)7);
			_buf.put((byte)11);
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
			_recBuf.put((byte)11);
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
			// The bytes must start at the body, with no order bytes, or errCode would be read from
			// the header.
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
