/*
 * Encodes and decodes the order 7/9 request, whose body is a single search text. Unlike the
 * fixed-size requests, the body size depends on the text, and GetBufSize gets it from
 * ALProtocolCommon.GetStringBufSize. The allocations in makeFullPackage and makePackage rely on
 * that figure.
 */
using PelneVia;

namespace OBLANOR.p007_FriendOp
{
	/// <summary>
	/// Order 7/9: search a player by text and apply to add them.
	/// </summary>
	public class OBLANOR_007_009_ReqSearchAndApplyForFriend : _IALProtocolStructure
	{
		//搜索内容
		private string searchTxt;

		public OBLANOR_007_009_ReqSearchAndApplyForFriend()
		{
			// The field starts as the empty string until setSearchTxt replaces it.
			searchTxt = string.Empty;
		}

		//主序号
		public byte getMainOrder()
		{
			return 7;
		}

		//副序号
		public byte getSubOrder()
		{
			return 9;
		}

		//搜索内容
		public string getSearchTxt()
		{
			return searchTxt;
		}
		public void setSearchTxt(string _searchTxt)
		{
			searchTxt = _searchTxt;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// This must count the same bytes that putString writes, since both buffers are
			// allocated from it.
			size += ALProtocolCommon.GetStringBufSize(searchTxt);	//searchTxt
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
			searchTxt = _buf.getString();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putString(searchTxt);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// The full size is the string's body size plus the two order bytes.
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
