/*
 * Packs the friend-application status reply into a 9-byte body: an 8-byte friend ID and one byte
 * for the isApplying flag. When a full packet is built, order bytes 7 and 13 go in front.
 * ReadUnzipBuf and PutUnzipBuf use the same field order, so the size constants must change with
 * them.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p007_FriendOp
{
	/// <summary>
	/// 好友模块 
	/// 返回好友关系申请状态
	/// </summary>
	public class ZALSALIO_007_013_RetIsApplying : _IALProtocolStructure
	{
		private long fuid;						/** 正在尝试得到关系的好友ID */
		private bool isApplying;						/** 是否正在进行关系申请，已经被关系申请授权等操作 */

		public ZALSALIO_007_013_RetIsApplying()
		{
			fuid = 0;
			isApplying = false;
		}

		//Getter and Setter Method
		public byte getMainOrder()
		{
			return 7;
		}

		public byte getSubOrder()
		{
			return 13;
		}

		public long getFuid()
		{
			return fuid;
		}

		public void setFuid(long _fuid)
		{
			this.fuid=_fuid;
		}

		public bool getIsApplying()
		{
			return isApplying;
		}

		public void setIsApplying(bool _isApplying)
		{
			this.isApplying=_isApplying;
		}

		//尺寸信息计算方法

		// Return the length of the instance occupied
		public int GetBufSize()
		{
			// 8 bytes for fuid plus 1 byte for the flag; 11 with the two header bytes.
			int nSize = 9;
			return nSize;
		}

		public int GetFullPackBufSize()
		{
			int nSize = 11;
			return nSize;
		}

		//反序列化方法
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			this.fuid = (_buf.getLong());
			// Any non-zero byte reads as true, so only 0 means false.
			this.isApplying = ((_buf.get()) == (byte)0) ? false : true;

		}

		//序列化方法
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(this.fuid);
			// The flag is always written as exactly 1 or 0.
			_buf.put((byte)(this.isApplying?1:0)); 


		}

		/// <summary>
		/// 创建包含完整的包头的个体二进制包（包头字节（2） + 包体长度）
		/// </summary>
		public byte[] makeFullPackage()
		{
			// 11 bytes in all: 7, 13, eight ID bytes, then the flag byte.
			int nLengthNeeded = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			_buf.put((byte)7);
			_buf.put((byte)13);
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
			_recBuf.put((byte)13);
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
			// Expects the body without the order bytes, starting at fuid.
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
