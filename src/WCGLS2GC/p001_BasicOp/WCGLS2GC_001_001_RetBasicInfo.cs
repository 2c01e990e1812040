/*
 * Server message carrying a player uid and a country index, identified by main order 1 and sub
 * order 1. The body is the uid followed by countryIdx, written and read in that same order.
 * makeFullPackage prefixes the two order bytes, while makePackage and readPackage deal only with
 * the body, so bytes passed to readPackage must not include the header.
 */
using PelneVia;

namespace WCGLS2GC.p001_BasicOp
{
	// 推送登陆后的玩家基础信息
	public class WCGLS2GC_001_001_RetBasicInfo : _IALProtocolStructure
	{
		private long uid;
		private int countryIdx;

		public WCGLS2GC_001_001_RetBasicInfo()
		{
			uid = 0L;
			countryIdx = 0;
		}

		public byte getMainOrder()
		{
			return 1;
		}

		public byte getSubOrder()
		{
			return 1;
		}

		public long getUid()
		{
			return uid;
		}

		public void setUid(long _uid)
		{
			uid = _uid;
		}

		public int getCountryIdx()
		{
			return countryIdx;
		}

		public void setCountryIdx(int _countryIdx)
		{
			countryIdx = _countryIdx;
		}

		public int GetBufSize()
		{
			// 12 bytes: an 8-byte long uid plus a 4-byte int countryIdx; the full package adds 2
			// header bytes, for 14.
			int bufSize = 12;
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			int bufSize = 14;
			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			uid = _buf.getLong();
			countryIdx = _buf.getInt();
			return;
		}

		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			_buf.putInt(countryIdx);
			return;
		}

		public byte[] makeFullPackage()
		{
			// 需要根据结构体字节数重新调整size
			int i_size = this.GetBufSize() + 2;
			ALProtocolBuf buf = ALProtocolBuf.allocate(i_size);
			buf.put(1);
			buf.put(1);
			this.PutUnzipBuf(buf);
			return buf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// With a null buffer nothing is written.
			if (_recBuf == null)
			{
				return;
			}
			_recBuf.put(1);
			_recBuf.put(1);
			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage()
		{
			// 需要根据结构体字节数重新调整size
			int i_size = this.GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(i_size);
			this.PutUnzipBuf(buf);
			return buf.getBuf();
		}

		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
