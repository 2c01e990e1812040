/*
 * Packs and unpacks the order 23/1 request, a list of player uids written as a 2-byte big-endian
 * count followed by 8 bytes per uid. Callers fill the list through addUids, then the makers put
 * the two order bytes before the body; the readers append what they parse to the same list.
 */
using System.Collections.Generic;
using PelneVia;

namespace OBLANOR.p023_SocialOp
{
	/// <summary>
	/// Order 23/1: ask for the social info of players by uid.
	/// </summary>
	public class OBLANOR_023_001_ReqFBInfoByUidList : _IALProtocolStructure
	{
		//玩家uid列表
		private List<long> uids;

		public OBLANOR_023_001_ReqFBInfoByUidList()
		{
			uids = new List<long>();
		}

		//主序号
		public byte getMainOrder()
		{
			return 23;
		}

		//副序号
		public byte getSubOrder()
		{
			return 1;
		}

		//玩家uid列表
		public List<long> getUids()
		{
			// Returns the held list itself, so changes made through it change what is packed.
			return uids;
		}
		public void addUids(long _uids)
		{
			// Duplicates are kept and packed as given.
			uids.Add(_uids);
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// Example: 3 uids take 2 + 3 * 8 = 26 body bytes, and GetFullPackBufSize gives 28.
			size += 2 + uids.Count * 8;	//uids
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
			// Entries are added after whatever the list already holds; a count of 0 or below reads
			// no uids.
			short uidsCount = _buf.getShort();
			for (int i = 0; i < uidsCount; i++)
			{
				uids.Add(_buf.getLong());
			}
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putShort((short)uids.Count);
			for (int i = 0; i < uids.Count; i++)
			{
				_buf.putLong(uids[i]);
			}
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
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
