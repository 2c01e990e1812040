/*
 * Packs and unpacks the order 23/2 request, a list of social ids sent as a 2-byte big-endian count
 * and then one 8-byte big-endian long per id. addFbIds builds the list before packing;
 * ReadUnzipBuf and the readPackage overloads parse a body into the same list.
 */
using System.Collections.Generic;
using PelneVia;

namespace OBLANOR.p023_SocialOp
{
	/// <summary>
	/// Order 23/2: ask for the social info of players by social id.
	/// </summary>
	public class OBLANOR_023_002_ReqFBInfoByFbIdList : _IALProtocolStructure
	{
		//社交id列表
		private List<long> fbIds;

		public OBLANOR_023_002_ReqFBInfoByFbIdList()
		{
			fbIds = new List<long>();
		}

		//主序号
		public byte getMainOrder()
		{
			return 23;
		}

		//副序号
		public byte getSubOrder()
		{
			return 2;
		}

		//社交id列表
		public List<long> getFbIds()
		{
			// The live list is returned, not a copy, so edits to it are packed too.
			return fbIds;
		}
		public void addFbIds(long _fbIds)
		{
			// Each call appends one id; a repeated id is sent again.
			fbIds.Add(_fbIds);
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// Example: 2 ids give 2 + 2 * 8 = 18 body bytes and 20 for the full package; an empty
			// list still takes the 2 count bytes.
			size += 2 + fbIds.Count * 8;	//fbIds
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
			// Parsed ids join any already held; a count of 0 or a negative count adds none.
			short fbIdsCount = _buf.getShort();
			for (int i = 0; i < fbIdsCount; i++)
			{
				fbIds.Add(_buf.getLong());
			}
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putShort((short)fbIds.Count);
			for (int i = 0; i < fbIds.Count; i++)
			{
				_buf.putLong(fbIds[i]);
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
			// Starts at byte 0, so the array must begin with the count, not with the order bytes.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
