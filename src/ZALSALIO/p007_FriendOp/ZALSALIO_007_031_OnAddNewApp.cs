/*
 * Carries one applicant's Common_FriendBaseInfo as the whole body, framed by a 4-byte length
 * prefix, behind order bytes 7 and 31. Sizing, writing and reading all go through the nested
 * info's own methods. The body size is therefore known only once info is filled in.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p007_FriendOp
{
	/// <summary>
	/// 好友模块 
	/// 发送新增申请者
	/// </summary>
	public class ZALSALIO_007_031_OnAddNewApp : _IALProtocolStructure
	{
		private Common_FriendBaseInfo info;			/** 申请者信息 */

		public ZALSALIO_007_031_OnAddNewApp()
		{
			info = new Common_FriendBaseInfo();
		}

		//Getter and Setter Method
		public byte getMainOrder()
		{
			return 7;
		}

		public byte getSubOrder()
		{
			return 31;
		}

		public Common_FriendBaseInfo getInfo()
		{
			return info;
		}

		public void setInfo(Common_FriendBaseInfo _info)
		{
			this.info=_info;
		}

		//尺寸信息计算方法

		// Return the length of the instance occupied
		public int GetBufSize()
		{
			// The body is the 4-byte prefix plus info's size. A 30-byte info gives 34, and
			// GetFullPackBufSize then gives 36.
			int nSize = 0;
			nSize += 4 + info.GetBufSize();
			return nSize;
		}

		public int GetFullPackBufSize()
		{
			int nSize = 2;
			nSize += 4 + info.GetBufSize();
			return nSize;
		}

		//反序列化方法
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// The info object built in the constructor is filled in place.
			int tempLen1 = _buf.getInt();
			int posEnd1 = _buf.getCurPos() + tempLen1;
			this.info.ReadUnzipBuf(_buf);
			// Leaves the cursor at the end the prefix declares, so a caller reading more from the
			// same buffer starts after this record.
			_buf.setPosition(posEnd1);

		}

		//序列化方法
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The length written must match the bytes info.PutUnzipBuf produces, since the reader
			// skips by it.
			_buf.putInt(info.GetBufSize());
			info.PutUnzipBuf(_buf);

		}

		/// <summary>
		/// 创建包含完整的包头的个体二进制包（包头字节（2） + 包体长度）
		/// </summary>
		public byte[] makeFullPackage()
		{
			// Header plus body: 2 + 4 + the size of info.
			int nLengthNeeded = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate(nLengthNeeded);
			_buf.put((byte)7);
			_buf.put((byte)31);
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
			_recBuf.put((byte)7);
			_recBuf.put((byte)31);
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
			// Expects the bytes to start at the length prefix, not at the order bytes.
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
