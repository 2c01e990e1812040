/*
 * Pairs a donor uid with the number that donor gave, as one entry in Common_GuildReqDonateInfo's
 * donor list. It serializes as a fixed 12-byte body: one long, then one int.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// How many cards one member gave to one donation request.
	/// </summary>
	public class Common_GuildReqDonateCountInfo : _IALProtocolStructure
	{
		//捐献者uid
		private long donateUid;
		//捐献数量
		private int donateCount;

		public Common_GuildReqDonateCountInfo()
		{
			donateUid = 0;
			donateCount = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			return 0;
		}

		//捐献者uid
		public long getDonateUid()
		{
			return donateUid;
		}
		public void setDonateUid(long _donateUid)
		{
			donateUid = _donateUid;
		}

		//捐献数量
		public int getDonateCount()
		{
			return donateCount;
		}
		public void setDonateCount(int _donateCount)
		{
			donateCount = _donateCount;
		}

		//包体字节数
		public int GetBufSize()
		{
			// 8 for the long plus 4 for the int gives a constant 12, which the enclosing request
			// also writes as this entry's length prefix.
			int size = 0;
			size += 8;	//donateUid
			size += 4;	//donateCount
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			// Always 14: two order bytes plus the 12-byte body.
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Read in write order: uid first, then count.
			donateUid = _buf.getLong();
			donateCount = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(donateUid);
			_buf.putInt(donateCount);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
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
			// No output when the buffer is null.
			if (_recBuf == null)
			{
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
			// Expects the 12-byte body without the order header.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
