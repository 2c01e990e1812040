/*
 * Encodes and decodes the reply to a server-goods purchase (order 5/3) as an int error code, a
 * long goods id and a string of extra info. The size methods set the allocation used by
 * makeFullPackage and makePackage, and both of those write through PutUnzipBuf. Both readPackage
 * overloads go through ReadUnzipBuf, which reads the fields in the same order they are written.
 * The full package puts the main and sub order bytes ahead of the body, while makePackage and
 * readPackage handle the body alone.
 */
using Common;
using PelneVia;
using LitJson;

namespace ZALSALIO.p005_ShopOp
{
	// 购买系统商品的响应
	public class ZALSALIO_005_003_RetBuyServerGoods : _IALProtocolStructure
	{
		private int errorCode;
		private long serverGoodsId;
		private string serverExInfo;
		
		public ZALSALIO_005_003_RetBuyServerGoods()
		{
			errorCode = 0;
			serverGoodsId = 0;
			serverExInfo = string.Empty;
		}
		
		public byte getMainOrder() { return 5; }
		public byte getSubOrder() { return 3; }
		public int getErrorCode() { return errorCode; }
		public void setErrorCode(int _errorCode) { errorCode = _errorCode; }
		public long getServerGoodsId() { return serverGoodsId; }
		public void setServerGoodsId(long _serverGoodsId) { serverGoodsId = _serverGoodsId; }
		public string getServerExInfo() { return serverExInfo; }
		public void setServerExInfo(string _serverExInfo) { serverExInfo = _serverExInfo; }
		
		// 获得整个buf的大小
		public int GetBufSize()
		{
			// 12 matches the fixed fields: 4 bytes for errorCode and 8 for serverGoodsId. The
			// string's size comes from the shared helper on the next line.
			int iRet = 12;
			iRet += ALProtocolCommon.GetStringBufSize(serverExInfo);
			return iRet;
		}
		
		// 获得整个Buf(包括头Order)的大小
		public int GetFullPackBufSize()
		{
			// This is GetBufSize plus 2 for the main and sub order bytes, so it equals the size
			// makeFullPackage allocates.
			int iRet = 14;
			iRet += ALProtocolCommon.GetStringBufSize(serverExInfo);
			return iRet;
		}
		
		// 从结构化数据中读出
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			errorCode = _buf.getInt();
			serverGoodsId = _buf.getLong();
			serverExInfo = _buf.getString();
		}
		
		// 将结构化数据写入Buffer
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(errorCode);     
			_buf.putLong(serverGoodsId);     
			_buf.putString(serverExInfo);
		}
		
		// 生成一个独立的最终传输byte[]
		public byte[] makeFullPackage()
		{
			int iBufSize = GetBufSize() + 2;
			ALProtocolBuf theBuf = ALProtocolBuf.allocate(iBufSize);
			theBuf.put(getMainOrder());
			theBuf.put(getSubOrder());
			PutUnzipBuf(theBuf);
			return theBuf.getBuf();
		}


		// 从大的Buf中生成
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		
		// 生成byte[]
		public byte[] makePackage()
		{
			int iBufSize = GetBufSize();
			ALProtocolBuf theBuf = ALProtocolBuf.allocate(iBufSize);
			PutUnzipBuf(theBuf);
			return theBuf.getBuf();
		}
		
		// 从BUf中读出协议
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf theBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(theBuf);
		}
		
		// 从BUf中读出协议
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};

}//namespace
