/*
 * Packs and unpacks an ordered list of long quick message ids. The body is a 2-byte count followed
 * by each id as 8 bytes, in list order, so GetBufSize is 2 + Count × 8. For example, three ids
 * give 2 + 24 = 26 body bytes, or 28 with order bytes 13 and 21. PutUnzipBuf writes and
 * ReadUnzipBuf reads that layout, and the other methods wrap them.
 */
using System.Collections.Generic;
using PelneVia;

namespace OBLANOR.p013_ChatOp
{
	/// <summary>
	/// Order 13/21: save the battle quick message ids, in order.
	/// </summary>
	public class OBLANOR_013_021_ReqChangeBattleQuickMessageInfo : _IALProtocolStructure
	{
		//快捷消息id列表
		private List<long> idList;

		public OBLANOR_013_021_ReqChangeBattleQuickMessageInfo()
		{
			idList = new List<long>();
		}

		//主序号
		public byte getMainOrder()
		{
			return 13;
		}

		//副序号
		public byte getSubOrder()
		{
			return 21;
		}

		//快捷消息id列表
		public List<long> getIdList()
		{
			// Returns the list held by this object, not a copy, so changes made through it show up
			// in the next package built.
			return idList;
		}
		public void addIdList(long _idList)
		{
			idList.Add(_idList);
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// The leading 2 matches the short count written first in PutUnzipBuf.
			size += 2 + idList.Count * 8;	//idList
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
			// Ids read here are appended to idList without clearing it first, so reading into an
			// instance that already has ids keeps the old ones ahead of the new.
			short idListCount = _buf.getShort();
			for (int i = 0; i < idListCount; i++)
			{
				idList.Add(_buf.getLong());
			}
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The count goes first, so the reader knows how many 8-byte ids follow.
			_buf.putShort((short)idList.Count);
			for (int i = 0; i < idList.Count; i++)
			{
				_buf.putLong(idList[i]);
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
