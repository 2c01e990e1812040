/*
 * Builds and parses the 3/16 request, whose body is three 4-byte ints: type, reqPage and pageSize.
 * PutUnzipBuf writes them in that order and ReadUnzipBuf reads them back in the same order.
 * Nothing tags the fields, so changing the order on only one side would swap the values the reader
 * sees.
 */
using PelneVia;

namespace OBLANOR.p003_NormalOp
{
	/// <summary>
	/// Order 3/16: ask for a page of elite battle records of one type.
	/// </summary>
	public class OBLANOR_003_016_ReqEliteBattleRecords : _IALProtocolStructure
	{
		//战绩类型
		private int type;
		//请求页
		private int reqPage;
		//每页数量
		private int pageSize;

		public OBLANOR_003_016_ReqEliteBattleRecords()
		{
			// All three stay 0 until their setters run.
			type = 0;
			reqPage = 0;
			pageSize = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 3;
		}

		//副序号
		public byte getSubOrder()
		{
			return 16;
		}

		//战绩类型
		public int getType()
		{
			return type;
		}
		public void setType(int _type)
		{
			type = _type;
		}

		//请求页
		public int getReqPage()
		{
			return reqPage;
		}
		public void setReqPage(int _reqPage)
		{
			reqPage = _reqPage;
		}

		//每页数量
		public int getPageSize()
		{
			return pageSize;
		}
		public void setPageSize(int _pageSize)
		{
			pageSize = _pageSize;
		}

		//包体字节数
		public int GetBufSize()
		{
			// Three ints give 12 bytes, so a full package is 14.
			int size = 0;
			size += 4;	//type
			size += 4;	//reqPage
			size += 4;	//pageSize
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
			type = _buf.getInt();
			reqPage = _buf.getInt();
			pageSize = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(type);
			_buf.putInt(reqPage);
			_buf.putInt(pageSize);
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
			// A null target returns at once without writing.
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
			// Body only: 12 bytes, with no order bytes.
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			// Fills type, reqPage and pageSize from the wrapped array, overwriting whatever the
			// setters stored.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
