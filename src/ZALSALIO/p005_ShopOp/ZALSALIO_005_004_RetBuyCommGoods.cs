/*
 * Serializes the reply to a common-goods purchase (order 5/4): error code, serial, goods id and
 * bought count. All four are fixed-width, so the body size never varies. PutUnzipBuf and
 * ReadUnzipBuf keep the same field order, and the wire format depends on it: reordering lines in
 * one without the other misaligns every later field. makeFullPackage adds the two order bytes in
 * front. makePackage and readPackage work on the body only, so a caller of readPackage must
 * already have consumed the header.
 */
using Common;
using PelneVia;
using LitJson;

namespace ZALSALIO.p005_ShopOp
{
	// 购买商品的响应
	public class ZALSALIO_005_004_RetBuyCommGoods : _IALProtocolStructure
	{
		private int errorCode;
		private long serial;
		private long goodsId;
		private int buyNum;
		
		public ZALSALIO_005_004_RetBuyCommGoods()
		{
			errorCode = 0;
			serial = 0;
			goodsId = 0;
			buyNum = 0;
		}
		
		public byte getMainOrder() { return 5; }
		public byte getSubOrder() { return 4; }
		public int getErrorCode() { return errorCode; }
		public void setErrorCode(int _errorCode) { errorCode = _errorCode; }
		public long getSerial() { return serial; }
		public void setSerial(long _serial) { serial = _serial; }
		public long getGoodsId() { return goodsId; }
		public void setGoodsId(long _goodsId) { goodsId = _goodsId; }
		public int getBuyNum() { return buyNum; }
		public void setBuyNum(int _buyNum) { buyNum = _buyNum; }
		
		// 获得整个buf的大小
		public int GetBufSize()
		{
			// 24 = 4 (errorCode) + 8 (serial) + 8 (goodsId) + 4 (buyNum). Change it if a field is
			// added or widened.
			int iRet = 24;
			return iRet;
		}
		
		// 获得整个Buf(包括头Order)的大小
		public int GetFullPackBufSize()
		{
			int iRet = 26;
			return iRet;
		}
		
		// 从结构化数据中读出
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			errorCode = _buf.getInt();
			serial = _buf.getLong();
			goodsId = _buf.getLong();
			buyNum = _buf.getInt();
		}
		
		// 将结构化数据写入Buffer
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(errorCode);     
			_buf.putLong(serial);     
			_buf.putLong(goodsId);     
			_buf.putInt(buyNum);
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
			// Writes at the caller buffer's current position. A null buffer is ignored without
			// error.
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
