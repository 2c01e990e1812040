/*
 * Encodes the ID of a rejected applicant as an 8-byte body, with order bytes 7 and 34 in front
 * when a full packet is made. The reader and writer handle the same single long, so the fixed
 * sizes 8 and 10 stay valid only while that holds.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p007_FriendOp
{
	/// <summary>
	/// 好友模块 
	/// 被拒绝的申请者ID
	/// </summary>
	public class ZALSALIO_007_034_OnRemoveOneApp : _IALProtocolStructure
	{
		private long uid;						/** 被拒绝的申请者ID */

		public ZALSALIO_007_034_OnRemoveOneApp()
		{
			uid = 0;
		}

		//Getter and Setter Method
		public byte getMainOrder()
		{
			return 7;
		}

		public byte getSubOrder()
		{
			return 34;
		}

		public long getUid()
		{
			return uid;
		}

		public void setUid(long _uid)
		{
			this.uid=_uid;
		}

		//尺寸信息计算方法

		// Return the length of the instance occupied
		public int GetBufSize()
		{
			// Only the 8-byte uid; 10 once the two header bytes are added.
			int nSize = 8;
			return nSize;
		}

		public int GetFullPackBufSize()
		{
			int nSize = 10;
			return nSize;
		}

		//反序列化方法
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Takes the next 8 bytes as the uid with no range check.
			this.uid = (_buf.getLong());

		}

		//序列化方法
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(this.uid);

		}

		/// <summary>
		/// 创建包含完整的包头的个体二进制包（包头字节（2） + 包体长度）
		/// </summary>
		public byte[] makeFullPackage()
		{
			// Allocates 10 bytes: 7, 34, then the 8-byte uid.
			int nLengthNeeded = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			_buf.put((byte)7);
			_buf.put((byte)34);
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
			_recBuf.put((byte)34);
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
			// Expects the 8 body bytes with no order bytes in front.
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
